/*
 * WCF contract for a member's photo gallery: adding and removing photos; creating, renaming,
 * listing and removing albums; reading an album's name; and setting its cover. Photos and albums
 * are addressed by integer ids, and listings are narrowed by member id, album id and user type.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Models;
using ViewModels;

namespace CydaRel.WCFServices.Member
{
    [ServiceContract]
    public interface IPhotoGallery_WCF
    {
        /// <summary>
        /// CamPhoto defaults to 0 for C# callers that omit it when calling through this interface.
        /// </summary>
        [OperationContract]
        void add_member_photos(String photoName, int Mem_id, int Album_id,int CamPhoto = 0);

        [OperationContract]
        List<FileDataMemberViewModel> getMemPhotosById(int Mem_id,int albumId, string userType);

        [OperationContract]
        void removeMemAlbumById(int albumeId);

        [OperationContract]
        void removeMemPhotosById(int photo_id,int status,string userType);

        [OperationContract]
        void createMemAlbum(string albumName,int MemId);

        [OperationContract]
        void updateMemAlbum(string albumName, int albumId);

        [OperationContract]
        List<FileDataMemberViewModel> getMemAlbum(int MemId);

        [OperationContract]
        string getMemAlbumNameById(int albumId);

        [OperationContract]
        void coverAlbum(int coverId, int albumId);
    }
}
