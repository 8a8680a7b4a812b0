/*
 * Wraps the shop.OrderManagementEvents stored procedure for placing, emptying, listing and
 * returning orders. Each method packs its inputs into Dapper DynamicParameters and adds a @command
 * string, which selects the branch of the procedure to run, then passes them to DapperORM. Write
 * methods return the procedure's int result, or -1 when any exception is caught. Read methods
 * return a list or a single row, or null on an exception. The class holds no fields, so its
 * methods share no state and need no set call order.
 */
using ViewModels.Commans;
using System.Collections.Generic;
using Dapper;
using ViewModels.Products;
using CydaRel.DataAccessLayer.Dapper;

namespace CydaRel.DataAccessLayer.Shop
{
    public class OrderManagement_DAL
    {
        /// <summary>
        /// Sends the member, address, service provider and payment method and returns the int the
        /// procedure yields; -1 means an exception was caught, and the caller cannot tell which
        /// one.
        /// </summary>
        public int _generateOrderId(OrderViewModal data)
        {
            try
            {

                DynamicParameters q = new DynamicParameters();

                q.Add("@MemId", data.MemId);
                q.Add("@AddressId", data.AddressId);
                q.Add("@ServiceProviderId", data.ServiceProviderId);
                q.Add("@PaymentMethod", data.PaymentMethod);
                // The @command text must match exactly what the procedure tests for; renaming the
                // method does not change it.
                q.Add("@command", "_generateOrderId");

                return DapperORM.ReturnSingleValue<int>("shop.OrderManagementEvents", q);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Stores one order line; data.OrderId carries the order the line belongs to, so the order
        /// must exist before this is called.
        /// </summary>
        public int _addProductInOrderDetail(OrderDetailViewModal data)
        {
            try
            {

                DynamicParameters q = new DynamicParameters();

                q.Add("@OrderId", data.OrderId);
                q.Add("@ProductId", data.ProductId);
                q.Add("@Price", data.Price);
                q.Add("@Discount", data.Discount);
                q.Add("@DiscountType", data.DiscountType);
                // The view model's lowercase sizeId property feeds the @SizeId parameter.
                q.Add("@SizeId", data.sizeId);
                q.Add("@ColorId", data.ColorId);
                q.Add("@Quantity", data.Quantity);
                q.Add("@RewardPoint", data.RewardPoint);
               
                q.Add("@command", "_addProductInOrderDetail");

                return DapperORM.ReturnSingleValue<int>("shop.OrderManagementEvents", q);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Empties the cart of the given member; returns the procedure's int, or -1 on an
        /// exception.
        /// </summary>
        public int _makeEmptyCart(int MemId)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();

                q.Add("@MemId", MemId);
                // Unlike most commands here, this one has no leading underscore and does not match
                // the method name.
                q.Add("@command", "makeEmptyCart");

                return DapperORM.ReturnSingleValue<int>("shop.OrderManagementEvents", q);
            }
            catch
            {
                return -1;
            }
        }

        public List<OrderViewModal> _getOrderListOfMember(int MemId)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();

                q.Add("@MemId", MemId);
                // The command name differs from the method name, so search by this string when
                // tracing it in the procedure.
                q.Add("@command", "_getOrderByMemId");

                return DapperORM.ReturnListType<OrderViewModal>("shop.OrderManagementEvents", q);
            }
            catch
            {
                // Null, not an empty list, is returned on failure, so callers must check for null
                // before iterating.
                return null;
            }
        }

        public List<OrderDetailViewModal> _getOrderDetailByOrderId(int OrderId)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();

                q.Add("@OrderId", OrderId);
                q.Add("@command", "_getOrderDetailByOrderId");

                return DapperORM.ReturnListType<OrderDetailViewModal>("shop.OrderManagementEvents", q);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Records a return request for one product of an order, together with the bank details
        /// sent to the procedure.
        /// </summary>
        public int _addProductReturnRequest(ReturnProductViewModel data)
        {
            try
            {

                DynamicParameters q = new DynamicParameters();

                q.Add("@OrderId", data.OrderId);
                // The model property is Product_Id, with an underscore, but the parameter is
                // @ProductId.
                q.Add("@ProductId", data.Product_Id);
                q.Add("@ReasonId", data.ReasonId);
                q.Add("@Comment", data.Comment);

                q.Add("@NameInBank", data.NameInBank);
                q.Add("@BankId", data.BankId);
                q.Add("@AccountNumber", data.AccountNumber);
                q.Add("@IFSC", data.IFSC);
                q.Add("@command", "_addProductReturnRequest");

                return DapperORM.ReturnSingleValue<int>("shop.OrderManagementEvents", q);
            }
            catch
            {
                return -1;
            }
        }


        public List<OrderViewModal> _getsoldProductBySellerId(int id)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();

                q.Add("@ServiceProviderId", id);
                // This command has no leading underscore and starts in lowercase, unlike its
                // method name.
                q.Add("@command", "getsoldProductBySellerId");

                return DapperORM.ReturnListType<OrderViewModal>("shop.OrderManagementEvents", q);
            }
            catch
            {
                return null;
            }
        }

        public List<OrderDetailViewModal> _getSoldProductById(int id)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();

                q.Add("@ProductId", id);
                q.Add("@command", "_getSoldProductById");

                return DapperORM.ReturnListType<OrderDetailViewModal>("shop.OrderManagementEvents", q);
            }
            catch
            {
                return null;
            }
        }

        public List<OrderViewModal> _getAllOrderBySid(int id)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();

                q.Add("@ServiceProviderId", id);
                q.Add("@command", "_getAllOrderBySid");

                return DapperORM.ReturnListType<OrderViewModal>("shop.OrderManagementEvents", q);
            }
            catch
            {
                return null;
            }
        }

        public OrderViewModal _getOrderbyOrderid(int orderId)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();

                q.Add("@OrderId", orderId);
                // The command uses "OrderId" with a capital I, while the method name does not; the
                // procedure needs this exact text.
                q.Add("@command", "_getOrderByOrderId");

                // ReturnSingleRow maps one row to OrderViewModal; an exception gives null.
                return DapperORM.ReturnSingleRow<OrderViewModal>("shop.OrderManagementEvents", q);
            }
            catch
            {
                return null;
            }
        }

    }
}
