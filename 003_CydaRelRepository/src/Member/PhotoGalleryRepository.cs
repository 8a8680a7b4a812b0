/*
 * Member photo albums: adding and removing photos, creating, renaming and removing albums, reading
 * albums and photos, and setting a cover. Each call goes to a new PhotoGallery_WCF instance. The
 * write methods return void, so callers get no result back from them.
 */
using CydaRel.WCFServices.Member;using System;
using System.Collections.Generic;
namespace CydaRel.Repository.Member
{
    public class PhotoGalleryRepository
    {
        /// <summary>
        /// CamPhoto defaults to 0, so add_member_photos("a.jpg", 7, 3) sends 0 as the fourth
        /// argument.
        /// </summary>
        public void add_member_photos(string photoName, int Mem_id, int Album_id, int CamPhoto = 0)
        {
             new PhotoGallery_WCF().add_member_photos(photoName, Mem_id, Album_id, CamPhoto);
        }


        /// <summary>
        /// userType defaults to an empty string and is forwarded as is, along with Mem_id and
        /// albumId.
        /// </summary>
        public List<ViewModels.FileDataMemberViewModel> getMemPhotosById(int Mem_id, int albumId, string userType = "")
        {
             return new PhotoGallery_WCF().getMemPhotosById(Mem_id, albumId, userType);
        }

        public void removeMemAlbumById(int albumeId)
        {
             new PhotoGallery_WCF().removeMemAlbumById(albumeId);
        }
        /// <summary>
        /// status defaults to 0 and userType to an empty string when omitted; both are forwarded as
        /// given.
        /// </summary>
        public void removeMemPhotosById(int photo_id, int status = 0, string userType = "")
        {
            new PhotoGallery_WCF().removeMemPhotosById(photo_id, status,userType);
        }

        public void createMemAlbum(string albumName, int MemId)
        {
            new PhotoGallery_WCF().createMemAlbum(albumName, MemId);
        }

        /// <summary>
        /// Takes the new name first and the album id second, the reverse of coverAlbum's id-first
        /// order.
        /// </summary>
        public void updateMemAlbum(string albumName, int albumId)
        {
            new PhotoGallery_WCF().updateMemAlbum(albumName, albumId);
        }
        public List<ViewModels.FileDataMemberViewModel> getMemAlbum(int MemId)
        {
            return new PhotoGallery_WCF().getMemAlbum(MemId);
        }


        /// <summary>
        /// Returns the name string exactly as the WCF call gives it.
        /// </summary>
        public string getMemAlbumNameById(int albumId)
        {
            return new PhotoGallery_WCF().getMemAlbumNameById(albumId);
        }

        public void coverAlbum(int coverId, int albumId)
        {
            new PhotoGallery_WCF().coverAlbum(coverId, albumId);
        }
    

    }
}
