using System;
using Amazon.S3;
using Amazon.S3.Transfer;

namespace ImagePro.ClassLibrary.Aws
{
    /// <summary>
    /// Uploads one file to an Amazon S3 bucket. The region and the credentials come from the
    /// machine's AWS configuration (environment or profile).
    /// </summary>
    public class AmazonUploader
    {
        /// <summary>
        /// Uploads localFilePath to bucketName/subDirectoryInBucket/fileNameInS3.
        /// An empty subDirectoryInBucket puts the file at the bucket's root.
        /// </summary>
        public bool sendMyFileToS3(string localFilePath, string bucketName, string subDirectoryInBucket, string fileNameInS3)
        {
            // With no arguments, the client takes its region and credentials from the SDK's
            // default lookup.
            using (IAmazonS3 client = new AmazonS3Client())
            using (TransferUtility utility = new TransferUtility(client))
            {
                TransferUtilityUploadRequest request = new TransferUtilityUploadRequest();
                // The subdirectory is joined onto BucketName, and the Key stays just fileNameInS3.
                request.BucketName = string.IsNullOrEmpty(subDirectoryInBucket) ? bucketName : bucketName + @"/" + subDirectoryInBucket;
                request.Key = fileNameInS3;
                request.FilePath = localFilePath;
                Console.WriteLine("sendMyFileToS3() - " + localFilePath + " -> " + request.BucketName + "/" + fileNameInS3);
                utility.Upload(request);
            }
            // Upload reports failure by throwing, so this method only ever returns true and
            // callers see errors as exceptions.
            return true;
        }
    }
}
