/*
 * Manages member photos and albums as a service, handing every call to a new galleryDAL instance.
 * Writes such as adding or removing photos and creating, renaming or covering albums return
 * nothing, so callers get no confirmation or id back here. Reads return view-model lists or an
 * album name.
 */
using CydaRel.DataAccessLayer.Member;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Member
{
    public class PhotoGallery_WCF : IPhotoGallery_WCF
    {
        /// <summary>
        /// CamPhoto defaults to 0 only for direct C# calls through this class. It is forwarded
        /// along with the photo name, member id and album id.
        /// </summary>
        public void add_member_photos(string photoName, int Mem_id, int Album_id, int CamPhoto = 0)
        {
            new galleryDAL().add_member_photos(photoName, Mem_id, Album_id, CamPhoto);
        }



        public List<FileDataMemberViewModel> getMemPhotosById(int Mem_id, int albumId, string userType)
        {
            return new galleryDAL().getMemPhotosById(Mem_id, albumId, userType);
        }



        public void removeMemAlbumById(int albumeId)
        {
            new galleryDAL().removeMemAlbumById(albumeId);
        }

        /// <summary>
        /// Remove Member Photos
        /// </summary>
        /// <param name="photo_id">This Id maybe Photo Id or Camera Photo Id</param>
        /// <param name="status">0 - For Profile Photo,1 - For Gallery Photo, 2 - For Camera Photo</param>
        /// <param name="userType">Member Type</param>
        public void removeMemPhotosById(int photo_id, int status, string userType)
        {
            new galleryDAL().removeMemPhotosById(photo_id, status, userType);
        }



        public void createMemAlbum(string albumName, int MemId)
        {
            new galleryDAL().createMemAlbum(albumName, MemId);
        }

        public void updateMemAlbum(string albumName, int albumId)
        {
            new galleryDAL().updateMemAlbum(albumName, albumId);
        }

        public List<FileDataMemberViewModel> getMemAlbum(int MemId)
        {
            return new galleryDAL().getMemAlbum(MemId);
        }
        public string getMemAlbumNameById(int albumId)
        {
            return new galleryDAL().getMemAlbumNameById(albumId);
        }
        /// <summary>
        /// coverId comes before albumId. Both are ints, so reversing them at a call site would
        /// still compile.
        /// </summary>
        public void coverAlbum(int coverId, int albumId)
        {
            new galleryDAL().coverAlbum(coverId, albumId);
        }
    }
}
