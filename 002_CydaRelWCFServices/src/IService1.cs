/*
 * Contract with two operations: GetData turns an int into a string, and the other exchanges one
 * CompositeType for another.
 */
using System.ServiceModel;

namespace CydaRel.WCFServices
{
    [ServiceContract]
    public interface IService1
    {
        [OperationContract]
        string GetData(int value);

        [OperationContract]
        CompositeType GetDataUsingDataContract(CompositeType composite);
    }
}
