#region USING DIRECTIVES

using CydaRel.DataAccessLayer.Common;
using CydaRel.Models.DataModel;
using CydaRel.Models.HelperClass;
using CydaRel.ViewModels;
using System.Data.Entity;
using System.Data.Entity.Validation;
using global::CydaRel.Models.Extended;

#endregion

namespace CydaRel.DataAccessLayer.Member
{
    /// <summary>
    /// Empty internal class with no members; nothing in the shown code refers to it.
    /// </summary>
    class Friends
    {
    }
}
