/*
 * Property-only classes for products and their related records: inventory rows, filter names and
 * values, cart lines, billing addresses, orders with detail lines, returns, reviews, and questions
 * with answers. They hold values and do no work. They are linked only by inheritance, where a
 * product is also an inventory row and that row is also a color, and by shared ID properties such
 * as OrderId, FilterId and Product_Id.
 */
using System;
using System.Collections.Generic;
using ViewModels.Commans;

namespace ViewModels.Products
{
    /// <summary>
    /// Inherits every InventoryViewModel and ColorsViewModel property. One product object therefore
    /// carries a single inventory row's Price, Quantity, size and color as well as the whole
    /// Inventory list. Its own ID sits beside the inherited Product_Id, and the two are separate
    /// properties.
    /// </summary>
    public class ProductViewModels : InventoryViewModel
    {
        /// <summary>
        /// Attributes come both as the attributes list and as attributeString, and Inventory
        /// likewise has InventoryString. Nothing here keeps either pair in step, so only the side
        /// the caller fills is set.
        /// </summary>
        public List<AttributesViewModel> attributes { get; set; }
        public string attributeString { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int count { get; set; }
        public string Description { get; set; }
        public string Dimension { get; set; }
        /// <summary>
        /// Discount is a double kept next to the int DiscountType and its text DiscountTypeName. No
        /// price arithmetic happens in this class.
        /// </summary>
        public double Discount { get; set; }
        public int DiscountType { get; set; }
        public string DiscountTypeName { get; set; }
        public int featured { get; set; }
        public string featureImage { get; set; }
        public int ID { get; set; }
        public List<InventoryViewModel> Inventory { get; set; }
        public string InventoryString { get; set; }
        public string Name { get; set; }
        public int OfferId { get; set; }
        public int popular { get; set; }
        public int ProductTypeId { get; set; }
        public string ProductTypeName { get; set; }
        public string SearchKeywords { get; set; }
        public int ServiceProvider_ID { get; set; }
        public int ShippingCharge { get; set; }
        public string ShortSummary { get; set; }
        public string SKU { get; set; }
        public int Sub_CategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string URL { get; set; }
        public string Weight { get; set; }
    }

    /// <summary>
    /// Each inventory row inherits ColorCode, ColorId and ColorName and holds size both as the text
    /// size and as sizeId. One row thus carries one color and one size alongside its Price and
    /// Quantity.
    /// </summary>
    public class InventoryViewModel : ColorsViewModel
    {
        public int InventoryId { get; set; }
        public double Price { get; set; }
        public int Product_Id { get; set; }
        public int Quantity { get; set; }
        public string size { get; set; }
        public int sizeId { get; set; }
    }

    /// <summary>
    /// The name and value classes share FilterId, CategoryId and Sub_CategoryId. In the example
    /// program, the ID returned for a new name becomes each value's FilterId, and that is how
    /// values are grouped under a name.
    /// </summary>
    public class FilterNameViewModel
    {
        public int CategoryId { get; set; }
        public int FilterId { get; set; }
        public string FilterName { get; set; }
        public int Sub_CategoryId { get; set; }
    }

    public class FilterValuesViewModel
    {
        public int CategoryId { get; set; }
        public int FilterId { get; set; }
        public string FilterValue { get; set; }
        public int Sub_CategoryId { get; set; }
    }

    /// <summary>
    /// Repeats the product, price, color and size fields flat instead of inheriting them, so
    /// changes to InventoryViewModel or ColorsViewModel do not reach it.
    /// </summary>
    public class CartViewModel
    {
        public int Cartid { get; set; }
        public int ColorId { get; set; }
        public string ColorName { get; set; }
        public double Discount { get; set; }
        public string featureImage { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
        public int Product_Id { get; set; }
        public int Quantity { get; set; }
        public int ServiceProvider_ID { get; set; }
        public int ShippingCharge { get; set; }
        public string size { get; set; }
        public int sizeId { get; set; }
    }

    public class BillingAddressViewModel
    {
        public string AddressDetail { get; set; }
        public int AddressId { get; set; }
        public string AreaCode { get; set; }
        public int CityId { get; set; }
        public string cityName { get; set; }
        public int CountryId { get; set; }
        public string CountryName { get; set; }
        /// <summary>
        /// EntryDate is a non-nullable DateTime, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime EntryDate { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Locality { get; set; }
        public int MemberId { get; set; }
        public string PhoneNumber { get; set; }
        public string PinCode { get; set; }
        public int StateId { get; set; }
        public string StateName { get; set; }
        public int Status { get; set; }
        public string TypeOfAddr { get; set; }
    }

    /// <summary>
    /// Orders and their detail lines share OrderId. Each detail line stores its own Price, Discount
    /// and DiscountType as plain values, separate from the product's.
    /// </summary>
    public class OrderViewModal
    {
        public int AddressId { get; set; }
        public int MemId { get; set; }
        public DateTime OrderDate { get; set; }
        public int OrderId { get; set; }
        public string PaymentMethod { get; set; }
        public int ServiceProviderId { get; set; }
    }

    public class OrderDetailViewModal
    {
        public int ColorId { get; set; }
        public double Discount { get; set; }
        public int DiscountType { get; set; }
        public int OrderId { get; set; }
        public double Price { get; set; }
        public int ProductId { get; set; }
        public int Quantity { get; set; }
        public int RewardPoint { get; set; }
        public int sizeId { get; set; }
    }

    public class ReturnProductViewModel
    {
        public string AccountNumber { get; set; }
        public int BankId { get; set; }
        public string Comment { get; set; }
        public string IFSC { get; set; }
        public string NameInBank { get; set; }
        public int OrderId { get; set; }
        public int Product_Id { get; set; }
        public int ReasonId { get; set; }
    }

    public class ReviewRatingViewModel
    {
        public int MemberId { get; set; }
        public string Product_Comment { get; set; }
        public int Product_Id { get; set; }
        public int Product_Rating { get; set; }
    }

    public class ProductDiscussionViewModel
    {
        public int MemId { get; set; }
        public int ProductId { get; set; }
        public string Question { get; set; }
        public int QuestionId { get; set; }
    }

    public class ProductQueriesAnswerViewModel
    {
        public string Answer { get; set; }
        public int AnswerId { get; set; }
        public int MemId { get; set; }
        public int QuestionId { get; set; }
    }
}
