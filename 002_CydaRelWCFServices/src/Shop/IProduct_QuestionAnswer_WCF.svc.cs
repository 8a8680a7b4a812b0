/*
 * Product question-and-answer WCF contract declaring one operation, DoWork, with no arguments.
 */
using System.ServiceModel;
using ViewModels;
using ViewModels.Products;

namespace CydaRel.WCFServices.Shop
{
    [ServiceContract]
    public interface IProduct_QuestionAnswer_WCF
    {
        [OperationContract]
        void DoWork();
    }

}
