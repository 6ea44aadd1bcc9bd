// Small replacement for the old com.amazon.s3 REST library, written from its callers in Core
// (S3SerializerUtil.cs, S3BucketUtil.cs): only the types and members they use. The requests are
// handed on to AWSSDK.S3.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;

namespace com.amazon.s3
{
    /// <summary>
    /// Connection to S3 with one key pair. The service address is read from the environment variable
    /// MIRITIX_S3_SERVICE_URL (for example http://127.0.0.1:5000, path-style addressing); when it is
    /// unset, the AWS endpoint is used. A failed request throws a WebException whose message is the S3
    /// error XML (&lt;Error&gt;&lt;Code&gt;...&lt;/Code&gt;&lt;Message&gt;...&lt;/Message&gt;&lt;/Error&gt;).
    /// The headers arguments are accepted and not sent.
    /// </summary>
    public class AWSAuthConnection
    {
        public const string SERVICE_URL_VARIABLE = "MIRITIX_S3_SERVICE_URL";

        private readonly AmazonS3Client client;

        public AWSAuthConnection(string awsAccessKeyId, string awsSecretAccessKey)
        {
            AmazonS3Config config = new AmazonS3Config();
            config.RequestChecksumCalculation = RequestChecksumCalculation.WHEN_REQUIRED;
            config.ResponseChecksumValidation = ResponseChecksumValidation.WHEN_REQUIRED;
            string serviceUrl = Environment.GetEnvironmentVariable(SERVICE_URL_VARIABLE);
            if (string.IsNullOrEmpty(serviceUrl))
            {
                config.RegionEndpoint = Amazon.RegionEndpoint.USEast1;
            }
            else
            {
                config.ServiceURL = serviceUrl;
                config.ForcePathStyle = true;
            }
            client = new AmazonS3Client(new BasicAWSCredentials(awsAccessKeyId, awsSecretAccessKey), config);
        }

        public ListAllMyBucketsResponse listAllMyBuckets(SortedList headers)
        {
            ListBucketsResponse res = Run(() => client.ListBuckets());
            ListAllMyBucketsResponse rv = new ListAllMyBucketsResponse(res);
            foreach (S3Bucket b in res.Buckets)
            {
                rv.Buckets.Add(new Bucket(b.BucketName, b.CreationDate));
            }
            return rv;
        }

        public Response createBucket(string bucket, SortedList headers)
        {
            return new Response(Run(() => client.PutBucket(new PutBucketRequest { BucketName = bucket })));
        }

        public Response deleteBucket(string bucket, SortedList headers)
        {
            return new Response(Run(() => client.DeleteBucket(new DeleteBucketRequest { BucketName = bucket })));
        }

        /// <summary>
        /// Lists the keys under prefix after marker; maxKeys 0 means the whole listing.
        /// </summary>
        public ListBucketResponse listBucket(string bucket, string prefix, string marker, int maxKeys, SortedList headers)
        {
            ListObjectsRequest req = new ListObjectsRequest { BucketName = bucket, Prefix = prefix, Marker = marker };
            if (maxKeys > 0)
            {
                req.MaxKeys = maxKeys;
            }
            ListObjectsResponse res;
            ListBucketResponse rv = null;
            do
            {
                res = Run(() => client.ListObjects(req));
                if (rv == null)
                {
                    rv = new ListBucketResponse(res);
                }
                foreach (Amazon.S3.Model.S3Object o in res.S3Objects)
                {
                    rv.Entries.Add(new ListEntry(o.Key, o.LastModified, o.ETag, o.Size));
                    req.Marker = o.Key;
                }
            } while (maxKeys == 0 && res.IsTruncated && res.S3Objects.Count > 0);
            return rv;
        }

        /// <summary>
        /// Stores an object. A stream that cannot seek, such as another object's download, is first
        /// copied to a temporary file, since the request needs its length.
        /// </summary>
        public Response put(string bucket, string key, S3Object obj, SortedList headers)
        {
            Stream data = obj.StreamData;
            Stream copy = null;
            if (!data.CanSeek)
            {
                copy = new FileStream(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite, FileShare.None, 81920, FileOptions.DeleteOnClose);
                data.CopyTo(copy);
                copy.Position = 0;
                data = copy;
            }
            try
            {
                PutObjectRequest req = new PutObjectRequest
                {
                    BucketName = bucket,
                    Key = key,
                    InputStream = data,
                    AutoCloseStream = false,
                    UseChunkEncoding = false
                };
                if (obj.Metadata != null)
                {
                    foreach (DictionaryEntry e in obj.Metadata)
                    {
                        req.Metadata.Add(Convert.ToString(e.Key, CultureInfo.InvariantCulture), Convert.ToString(e.Value, CultureInfo.InvariantCulture));
                    }
                }
                return new Response(Run(() => client.PutObject(req)));
            }
            finally
            {
                if (copy != null)
                {
                    copy.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets an object; its StreamData is read from the service and must be closed by the caller.
        /// </summary>
        public GetResponse get(string bucket, string key, SortedList headers)
        {
            GetObjectResponse res = Run(() => client.GetObject(bucket, key));
            return new GetResponse(res, new S3Object(res.ResponseStream, null));
        }

        public Response delete(string bucket, string key, SortedList headers)
        {
            return new Response(Run(() => client.DeleteObject(bucket, key)));
        }

        // An S3 failure surfaces as a WebException whose message is the S3 error XML.
        private static T Run<T>(Func<T> request)
        {
            try
            {
                return request();
            }
            catch (AmazonServiceException ex)
            {
                string xml = "<Error><Code>" + SecurityElement.Escape(ex.ErrorCode ?? "") + "</Code><Message>"
                    + SecurityElement.Escape(ex.Message ?? "") + "</Message></Error>";
                throw new WebException(xml, ex);
            }
        }
    }

    public class Response
    {
        private readonly AmazonWebServiceResponse response;

        internal Response(AmazonWebServiceResponse response)
        {
            this.response = response;
        }

        /// <summary>
        /// The HTTP status of the request, such as "OK".
        /// </summary>
        public string getResponseMessage()
        {
            return response.HttpStatusCode.ToString();
        }
    }

    public class ListAllMyBucketsResponse : Response
    {
        internal ListAllMyBucketsResponse(AmazonWebServiceResponse response) : base(response)
        {
            Buckets = new ArrayList();
        }

        public ArrayList Buckets { get; private set; }
    }

    public class Bucket
    {
        internal Bucket(string name, DateTime creationDate)
        {
            Name = name;
            CreationDate = creationDate;
        }

        public string Name { get; private set; }
        public DateTime CreationDate { get; private set; }
    }

    public class ListBucketResponse : Response
    {
        internal ListBucketResponse(AmazonWebServiceResponse response) : base(response)
        {
            Entries = new ArrayList();
        }

        public ArrayList Entries { get; private set; }
    }

    public class ListEntry
    {
        internal ListEntry(string key, DateTime lastModified, string eTag, long size)
        {
            Key = key;
            LastModified = lastModified;
            ETag = eTag;
            Size = size;
        }

        public string Key { get; private set; }
        public DateTime LastModified { get; private set; }

        /// <summary>The ETag as the service gives it, in double quotes.</summary>
        public string ETag { get; private set; }
        public long Size { get; private set; }
    }

    public class GetResponse : Response
    {
        internal GetResponse(AmazonWebServiceResponse response, S3Object obj) : base(response)
        {
            Object = obj;
        }

        public S3Object Object { get; private set; }
    }

    /// <summary>
    /// An object's content and metadata (name to value, such as last_modified_time).
    /// </summary>
    public class S3Object
    {
        public S3Object(string data, SortedList metadata)
            : this(new MemoryStream(Encoding.UTF8.GetBytes(data)), metadata)
        {
        }

        public S3Object(Stream data, SortedList metadata)
        {
            StreamData = data;
            Metadata = metadata;
        }

        public Stream StreamData { get; private set; }

        internal SortedList Metadata { get; private set; }
    }
}
