/*
 * Property-only classes for attributes, colors, sizes, media, categories and subcategories. Two of
 * them extend others by inheritance.
 */
namespace ViewModels.Commans
{
    /// <summary>
    /// Inherits ItemCatId, status, SubCategoryName and SubCatId. It also has its own lower-case id
    /// beside AttributeId, and these are two separate ints.
    /// </summary>
    public class AttributesViewModel : Sub_Category_ItemsViewModels
    {
        public string Attribute { get; set; }
        public int AttributeId { get; set; }
        public string AttributeName { get; set; }
        public string AttributeValue { get; set; }
        public int id { get; set; }
    }

    public class ColorsViewModel
    {
        public string ColorCode { get; set; }
        public int ColorId { get; set; }
        public string ColorName { get; set; }
    }

    public class SizeViewModel
    {
        public string Size { get; set; }
        public int SizeId { get; set; }
    }

    /// <summary>
    /// Inherits ColorCode, ColorId and ColorName, so each media record carries one color next to
    /// its Product_Id. FeatureMedia is an int, not a bool.
    /// </summary>
    public class MediaViewModel : ColorsViewModel
    {
        public int FeatureMedia { get; set; }
        public int Media_Id { get; set; }
        public string Media_name { get; set; }
        public string Media_path { get; set; }
        public string MediaType { get; set; }
        public int Product_Id { get; set; }
        public int UploadedBy { get; set; }
    }

    public class CategoryViewModel
    {
        public string Category { get; set; }
        public int CategoryId { get; set; }
    }

    public class Sub_Category_ItemsViewModels
    {
        public int ItemCatId { get; set; }
        public int status { get; set; }
        public string SubCategoryName { get; set; }
        public int SubCatId { get; set; }
    }
}
