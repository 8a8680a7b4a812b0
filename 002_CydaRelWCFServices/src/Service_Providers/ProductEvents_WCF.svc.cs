/*
 * Exposes service-provider product operations over WCF: inventory rows, attributes, product
 * details, media, colour-linked media, popularity flags, feature photos and bulk import. Every
 * method other than the empty DoWork creates its own ProductEvents_DAL, forwards its arguments
 * unchanged and returns the DAL's result, so calls share no state here. The calls that change data
 * report back with a string or an int produced by the DAL.
 */
using CydaRel.DataAccessLayer.Service_Provider;
using ViewModels;
using ViewModels.Commans;
using ViewModels.Products;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
namespace CydaRel.WCFServices.Service_Providers
{ 
    public class ProductEvents_WCF : IProductEvents_WCF
    {
        public void DoWork()
        {
        }

        public List<InventoryViewModel> _get_product_inventory_details(int productId)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal._get_product_inventory_details(productId);
        }

        public string removeInventoryRow(int InvId)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal.removeInventoryRow(InvId);
        }

        public List<AttributesViewModel> _product_attributes_details(int productId)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal._product_attributes_details(productId);
        }

        /// <summary>
        /// The whole ProductViewModels object goes to the DAL in one call. This layer neither
        /// validates nor copies it, so the DAL works on the instance the service received.
        /// </summary>
        public int _submit_product_detail(ProductViewModels data)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal._submit_product_detail(data);
        }

        public ProductViewModels _GetProductDetailById(int productId)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal._GetProductDetailById(productId);
        }

        /// <summary>
        /// mediaType and colorId are passed straight through, so selecting media by type and colour
        /// happens entirely in the DAL.
        /// </summary>
        public List<MediaViewModel> _GetProductMedia(int productId, string mediaType, int colorId)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal._GetProductMedia(productId,mediaType, colorId);
        }

        /// <summary>
        /// page and pageSize reach the DAL as given. There is no bounds check here, so zero or
        /// negative values are left to the DAL.
        /// </summary>
        public List<ProductViewModels> _getServicesBySerProId(int ServiceProId, int serviceCat, string keyword, int page, int pageSize)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal._getServicesBySerProId(ServiceProId,serviceCat,keyword, page, pageSize);
        }

        /// <summary>
        /// Takes a System.Data.DataTable as a WCF parameter, and serializing a DataTable requires
        /// its TableName to be set. The DAL's string reply is returned as is.
        /// </summary>
        public string importProductList(DataTable productList)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal.importProductList(productList);
        }

        public List<ProductViewModels> _getAllProductsBySerProId(int serviceProviderId)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal._getAllProductsBySerProId(serviceProviderId);
        }

        public string makePopularProducts(int pid,int status, string makeType)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal.makePopularProducts(pid, status, makeType);
        }

        public string _addProductMediaWithColor(List<MediaViewModel> data)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal._addProductMediaWithColor(data);
        }

        public string _removeMediaById(int MediaId)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal._removeMediaById(MediaId);
        }

        /// <summary>
        /// Takes both the media id and the product id, passed to the DAL in that order.
        /// </summary>
        public string makeFeaturePhoto(int MediaId, int productId)
        {
            ProductEvents_DAL dal = new ProductEvents_DAL();
            return dal.makeFeaturePhoto(MediaId, productId);
        }
    }
}
