/*
 * Exposes order operations over WCF: creating an order, adding order lines, emptying a member's
 * cart, listing orders for buyers and sellers, and filing product return requests. Each method
 * creates its own OrderManagement_DAL and returns the DAL's value through a local variable.
 * Nothing here ties the steps of one checkout together, so any id that links calls must be carried
 * by the caller in what it sends.
 */
using CydaRel.DataAccessLayer.Shop;
using ViewModels.Products;
using System.Collections.Generic;
using System.ServiceModel;

namespace CydaRel.WCFServices.Shop
{ 
    public class OrderManagement_WCF : IOrderManagement_WCF
    {
        public void DoWork()
        {
        }

        /// <summary>
        /// Returns the int the DAL produces for the new order. This layer does not check it, so
        /// zero or a negative value from the DAL reaches the caller unchanged.
        /// </summary>
        public int _generateOrderId(OrderViewModal data)
        {
            OrderManagement_DAL dal = new OrderManagement_DAL();
            int OrderId = dal._generateOrderId(data);
            return OrderId;
        }

        /// <summary>
        /// Accepts a single OrderDetailViewModal, so adding several lines means several calls, each
        /// with its own DAL instance.
        /// </summary>
        public int _addProductInOrderDetail(OrderDetailViewModal data)
        {
            OrderManagement_DAL dal = new OrderManagement_DAL();
            int OrderUniqId = dal._addProductInOrderDetail(data);
            return OrderUniqId;
        }

        /// <summary>
        /// Runs as a separate call with its own DAL. At this layer nothing groups it into one unit
        /// with _generateOrderId or _addProductInOrderDetail.
        /// </summary>
        public int _makeEmptyCart(int MemId)
        {
            OrderManagement_DAL dal = new OrderManagement_DAL();
            int MakeEmptyCart = dal._makeEmptyCart(MemId);
            return MakeEmptyCart;
        }
        
        public List<OrderViewModal> _getOrderListOfMember(int MemId)
        {
            OrderManagement_DAL dal = new OrderManagement_DAL();
            List<OrderViewModal> orderList = dal._getOrderListOfMember(MemId);
            return orderList;
        }

        public List<OrderDetailViewModal> _getOrderDetailByOrderId(int OrderId)
        {
            OrderManagement_DAL dal = new OrderManagement_DAL();
            List<OrderDetailViewModal> orderDetail = dal._getOrderDetailByOrderId(OrderId);
            return orderDetail;
        }

        public int _addProductReturnRequest(ReturnProductViewModel data)
        {
            OrderManagement_DAL dal = new OrderManagement_DAL();
            int addProductReturn = dal._addProductReturnRequest(data);
            return addProductReturn;
        }

        /// <summary>
        /// _getsoldProductBySellerId, _getSoldProductById and _getAllOrderBySid each take a bare
        /// int id; which record that id refers to is set by the DAL call each one forwards to.
        /// </summary>
        public List<OrderViewModal> _getsoldProductBySellerId(int id)
        {
            OrderManagement_DAL dal = new OrderManagement_DAL();
            List<OrderViewModal> soldProduct = dal._getsoldProductBySellerId(id);
            return soldProduct;
        }

        public List<OrderDetailViewModal> _getSoldProductById(int id)
        {
            OrderManagement_DAL dal = new OrderManagement_DAL();
            List<OrderDetailViewModal> soldProduct = dal._getSoldProductById(id);
            return soldProduct;
        }

        public List<OrderViewModal> _getAllOrderBySid(int id)
        {
            OrderManagement_DAL dal = new OrderManagement_DAL();
            List<OrderViewModal> soldProduct = dal._getAllOrderBySid(id);
            return soldProduct;
        }

        /// <summary>
        /// Returns a single OrderViewModal, unlike the list-returning lookups above.
        /// </summary>
        public OrderViewModal _getOrderbyOrderid(int orderId)
        {
            OrderManagement_DAL dal = new OrderManagement_DAL();
            OrderViewModal soldProduct = dal._getOrderbyOrderid(orderId);
            return soldProduct;
        }
    }
}
