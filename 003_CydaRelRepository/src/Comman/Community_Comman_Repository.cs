/*
 * Adds no members of its own. By inheritance it exposes every Community_Repository method under
 * the Comman namespace.
 */
using CydaRel.WCFServices.Common;using System;

namespace CydaRel.Repository.Comman
{
    public class Community_Comman_Repository: CydaRel.Repository.Community.Community_Repository
    {
    }
}
