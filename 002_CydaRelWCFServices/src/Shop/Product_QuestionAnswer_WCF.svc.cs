/*
 * Exposes product question and answer operations over WCF: posting a question, listing a product's
 * questions, posting and listing answers, and counting comments. Every method except the empty
 * DoWork uses a new Product_QuestionAnswer_DAL and returns its result unchanged.
 */
using CydaRel.DataAccessLayer.Shop;
using ViewModels.Products;
using System.Collections.Generic;
using System.ServiceModel;

namespace CydaRel.WCFServices.Shop
{ 
    public class Product_QuestionAnswer_WCF : IProduct_QuestionAnswer_WCF
    {
        public void DoWork()
        {
        }

        public string _AddProductQuestion(ProductDiscussionViewModel data)
        {
            Product_QuestionAnswer_DAL dal = new Product_QuestionAnswer_DAL();
            return dal._AddProductQuestion(data);
        }

        public List<ProductDiscussionViewModel> _getProductQuestionById(int ProductId)
        {
            Product_QuestionAnswer_DAL dal = new Product_QuestionAnswer_DAL();
            return dal._getProductQuestionById(ProductId);
        }

        public string addProductQueriesAnswer(ProductQueriesAnswerViewModel data)
        {
            Product_QuestionAnswer_DAL dal = new Product_QuestionAnswer_DAL();
            return dal.addProductQueriesAnswer(data);
        }

        /// <summary>
        /// Takes the QuestionId that links answers to one question, and returns them as the DAL
        /// lists them.
        /// </summary>
        public List<ProductQueriesAnswerViewModel> getQueriesAllAnswer(int QuestionId)
        {
            Product_QuestionAnswer_DAL dal = new Product_QuestionAnswer_DAL();
            return dal.getQueriesAllAnswer(QuestionId);
        }

        /// <summary>
        /// Returns an int count straight from the DAL, while the question list itself comes from
        /// _getProductQuestionById.
        /// </summary>
        public int _getTotalCommentOnProduct(int ProductId)
        {
            Product_QuestionAnswer_DAL dal = new Product_QuestionAnswer_DAL();
            return dal._getTotalCommentOnProduct(ProductId);
        }
    }
}
