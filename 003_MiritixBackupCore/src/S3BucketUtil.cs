/*
 * Wraps an authenticated connection from the com.amazon.s3 library, built from an access key pair,
 * and lists, creates and deletes buckets through it.
 */
using System;
using System.Collections.Generic;

namespace Miritix.Backup.Core
{
    public class S3BucketUtil
    {
        string AccessKeyID;
        string SecretAccessKey;
        com.amazon.s3.AWSAuthConnection conn;


        /// <summary>
        /// Leaves the connection null, so a subclass using this constructor must not call the
        /// bucket methods.
        /// </summary>
        protected S3BucketUtil()
        {
            
        }

        public S3BucketUtil(string accessKeyID, string secretAccessKey)
        {
            this.AccessKeyID = accessKeyID;
            this.SecretAccessKey = secretAccessKey;
            conn = new com.amazon.s3.AWSAuthConnection(AccessKeyID, SecretAccessKey);

        }

        public Dictionary<string,DateTime> ListBuckets() 
        {
            Dictionary<string, DateTime> rv = new Dictionary<string, DateTime> ();
            // The list comes back as a name-to-creation-date map; Dictionary.Add throws on a
            // repeated name.
            com.amazon.s3.ListAllMyBucketsResponse res = conn.listAllMyBuckets (null);

            foreach (com.amazon.s3.Bucket b in res.Buckets) {
                rv.Add (b.Name, b.CreationDate);
            }

            res.getResponseMessage ();

            return rv;
        }

        public void CreateBucket(string bucketName)
        {
            conn.createBucket(bucketName , null).getResponseMessage (); 
        }

        public void DeleteBucket(string bucketName)
        {
            conn.deleteBucket(bucketName, null).getResponseMessage (); 
        }
    }
}
