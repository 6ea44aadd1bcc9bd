/*
 * Round-trips a small three-level source tree through FTP and S3 locations the way a backup job
 * does: each location is connected as a target and filled, reconnected as a source, and copied
 * back to a local folder for comparison. Connect, TransferTree and RoundTrip carry that sequence,
 * and each test runs it against a different location. Each test instance owns a temp folder and a
 * random run tag. The tag names the FTP folder and the S3 bucket, so parallel or repeated runs do
 * not collide. The FTP tests also read and write the server's files directly on disk through
 * ftpDir.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using Miritix.Backup.Core;
using Xunit;

namespace Miritix.Tests
{
    /// <summary>
    /// FTP and S3 locations against the servers tests/run starts (MIRITIX_TEST_FTP, MIRITIX_TEST_FTP_DIR,
    /// MIRITIX_S3_SERVICE_URL, MIRITIX_TEST_S3_KEY/SECRET), driven the way a backup job drives locations.
    /// </summary>
    public class FtpS3Tests : IDisposable
    {
        /// <summary>
        /// Per-instance local folder holding the src tree and every back* copy; Dispose removes it
        /// recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FtpS3" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Short unique tag, for example "r" plus ten hex digits, used as the S3 bucket name and as
        /// the FTP folder, so each instance works in its own space.
        /// </summary>
        private readonly string run = "r" + Guid.NewGuid().ToString("N").Substring(0, 10);
        /// <summary>
        /// Local path of the FTP server's root, so tests can check uploaded files and plant files
        /// without going through FTP.
        /// </summary>
        private static readonly string ftpDir = Environment.GetEnvironmentVariable("MIRITIX_TEST_FTP_DIR");
        private static readonly string s3Key = Environment.GetEnvironmentVariable("MIRITIX_TEST_S3_KEY");
        private static readonly string s3Secret = Environment.GetEnvironmentVariable("MIRITIX_TEST_S3_SECRET");

        public FtpS3Tests()
        {
            CoreStore.Start();
            // Creating the deepest folder also creates src and src/sub; the three files then give
            // one file per level.
            Directory.CreateDirectory(Path.Combine(dir, "src", "sub", "deep"));
            File.WriteAllText(Path.Combine(dir, "src", "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(dir, "src", "sub", "c.txt"), "charlie");
            File.WriteAllText(Path.Combine(dir, "src", "sub", "deep", "e.txt"), "echo");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Connects a serializer in the given role and crawls a fresh root item. Every later step
        /// reads the filled tree: Names, ChildItems indexing and TransferTree.
        /// </summary>
        private static LocationSerializer Connect(Location location, LocationSerializerAccessRole role, out Item root)
        {
            LocationSerializer serializer = location.CreateSerializer(role);
            serializer.Connect();
            root = location.CreateRootItem();
            serializer.Crawl(root, true);
            return serializer;
        }

        /// <summary>
        /// Transfers the item before recursing into its children, so each folder exists on the
        /// target before its contents arrive.
        /// </summary>
        private static void TransferTree(Item item, LocationSerializer source, LocationSerializer target)
        {
            source.TransferItemTo(item, target);
            if (item.IsFolderItem)
            {
                foreach (Item child in item.ChildItems)
                {
                    TransferTree(child, source, target);
                }
            }
        }

        private static string[] Names(Item folder)
        {
            // Keeps the order the crawl produced, so assertions on Names also check listing order.
            return Array.ConvertAll(folder.ChildItems, i => i.Name);
        }

        private WindowsFolderLocation Folder(string name)
        {
            WindowsFolderLocation location = (WindowsFolderLocation)LocationFactory.CreateNewLocation(LocationType.WINDOWS);
            location.FolderName = Path.Combine(dir, name);
            location.AutoCreateTargetRootFolder = true;
            return location;
        }

        internal static FtpLocation Ftp(string folderName)
        {
            // MIRITIX_TEST_FTP is "host:port". For example "localhost:2121" gives Hostname
            // "localhost" and Port 2121.
            string[] server = Environment.GetEnvironmentVariable("MIRITIX_TEST_FTP").Split(':');
            FtpLocation location = (FtpLocation)LocationFactory.CreateNewLocation(LocationType.FTP);
            location.Hostname = server[0];
            location.Port = int.Parse(server[1]);
            location.Username = "miritix";
            location.Password = "ftp-pass";
            location.FolderName = folderName;
            return location;
        }

        private S3Location S3(string folderName)
        {
            S3Location location = (S3Location)LocationFactory.CreateNewLocation(LocationType.S3);
            location.AccessKeyId = s3Key;
            location.SecretAccessKey = s3Secret;
            // Bucket is the run tag, so every S3 location an instance creates shares one bucket
            // that starts out absent.
            location.Bucket = run;
            location.FolderName = folderName;
            location.AutoCreateTargetBucket = true;
            location.AutoCreateTargetFolder = true;
            // Items are stored in Miritix's own layout. The raw test later switches the same
            // location to Raw to see the bare keys.
            location.BucketCompatibleMode = S3LocationBucketCompatibleMode.Miritix;
            return location;
        }

        // Backs src up to the location and the location back to a Windows folder, and returns the
        // location's serializer connected as a source.
        private LocationSerializer RoundTrip(Location location, out Item root)
        {
            Item srcRoot;
            LocationSerializer src = Connect(Folder("src"), LocationSerializerAccessRole.Source, out srcRoot);
            LocationSerializer tgt = Connect(location, LocationSerializerAccessRole.Target, out root);
            TransferTree(srcRoot, src, tgt);
            // The target is disconnected before the location is reopened as a source, so the
            // second connection crawls what was written.
            tgt.Disconnect();

            LocationSerializer remote = Connect(location, LocationSerializerAccessRole.Source, out root);
            // Folders are listed before files: sub comes ahead of a.txt, and deep ahead of c.txt.
            Assert.Equal(new[] { "sub", "a.txt" }, Names(root));
            Assert.Equal(new[] { "deep", "c.txt" }, Names(root.ChildItems[0]));
            Item backRoot;
            // The back folder does not exist yet; Folder sets AutoCreateTargetRootFolder so the
            // target connect can create it.
            TransferTree(root, remote, Connect(Folder("back"), LocationSerializerAccessRole.Target, out backRoot));
            Assert.Equal("echo", File.ReadAllText(Path.Combine(dir, "back", "sub", "deep", "e.txt")));
            // Index 1 is a.txt on both sides, so the hashes show that the file came back unchanged
            // through the location.
            Assert.Equal(src.HashItem((FsItem)srcRoot.ChildItems[1]), remote.HashItem((FsItem)root.ChildItems[1]));
            return remote;
        }

        [Fact]
        public void FtpFolderIsBackedUpBothWaysAndItemsDeleted()
        {
            StaticFieldData field = FieldFactory.CreateStaticField();
            field.Name = "{User: Run}";
            field.Value = run;
            FieldFactory.AddStaticField(field);
            try
            {
                FtpLocation ftp = Ftp("/backup/{User: Run}");
                // The remote folder does not exist and auto-create is still off, so connecting as
                // a target must fail.
                Assert.Throws<Exception>(() => ftp.CreateSerializer(LocationSerializerAccessRole.Target).Connect());
                ftp.AutoCreateTargetRootFolder = true;
                Item root;
                LocationSerializer remote = RoundTrip(ftp, out root);
                string ftpRoot = Path.Combine(ftpDir, "backup", run);
                Assert.Equal("charlie", File.ReadAllText(Path.Combine(ftpRoot, "sub", "c.txt")));

                // Deletes the file before the folder, which leaves the run folder with no entries
                // at all.
                remote.Delete(root.ChildItems[1]);
                remote.Delete(root.ChildItems[0]);
                Assert.Empty(Directory.GetFileSystemEntries(ftpRoot));
                remote.Disconnect();

                ftp.Password = "wrong";
                // The connect is retried with a bad password to check that the error text reports
                // the failed login.
                Exception ex = Assert.ThrowsAny<Exception>(() => ftp.CreateSerializer(LocationSerializerAccessRole.Source).Connect());
                Assert.Contains("Authentication failed", ex.Message);
            }
            finally
            {
                // Removes the static field even on failure, so other tests do not see a leftover
                // "{User: Run}".
                FieldFactory.DeleteStaticField(field.Name);
            }
        }

        [Fact]
        public void FtpLinksAreListedWithTheModesOfTheirTargets()
        {
            // Builds the tree straight in the server's folder, because symbolic links can only be
            // made through the file system.
            string ftpRoot = Path.Combine(ftpDir, run);
            Directory.CreateDirectory(Path.Combine(ftpRoot, "d"));
            File.WriteAllText(Path.Combine(ftpRoot, "d", "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(ftpRoot, "d", "b.txt"), "bravo");
            File.WriteAllText(Path.Combine(ftpRoot, "z.txt"), "zulu");
            // Relative links: to a file listed after another, to a folder, in a circle and to nothing.
            Process.Start("sh", "-c \"cd '" + ftpRoot + "' && chmod 644 d/a.txt && chmod 600 d/b.txt && chmod 750 d"
                + " && ln -s d/b.txt fl && ln -s d dl && ln -s c2 c1 && ln -s c1 c2 && ln -s gone/x.txt lost\"").WaitForExit();
            FtpLocation ftp = Ftp("/" + run);
            ftp.FollowSymbolicLink = true;
            // With links followed and target permissions retrieved, dl shows d's mode and fl shows
            // b.txt's mode. The circular c1/c2 links and the dangling lost link have no target, so
            // they report null.
            ftp.SymbolicLinkPermissionRetrieveMethod = SymbolicLinkPermissionRetrieveMethod.RetrieveFileItemPermission;
            Item root;
            Connect(ftp, LocationSerializerAccessRole.Source, out root).Disconnect();
            // d and its link dl are listed first, then the remaining entries by name.
            Assert.Equal(new[] { "d", "dl", "c1", "c2", "fl", "lost", "z.txt" }, Names(root));
            Assert.Equal(new[] { "drwxr-x---", "drwxr-x---", null, null, "-rw-------", null },
                root.ChildItems.Take(6).Select(i => i.UnixPermissions));
        }

        [Fact]
        public void S3BucketIsCreatedOnConnectAndBackedUpBothWays()
        {
            S3BucketUtil buckets = new S3BucketUtil(s3Key, s3Secret);
            S3Location top = S3("/");
            // The bucket must be absent before the first round trip, so its later presence proves
            // that connecting as a target created it.
            Assert.False(buckets.ListBuckets().ContainsKey(top.FullBucket));
            Item root;
            RoundTrip(top, out root);
            Assert.True(buckets.ListBuckets().ContainsKey(top.FullBucket));

            // A folder root gets a placeholder key, which is neither its own child nor the top's.
            RoundTrip(S3("/backup"), out root);
            LocationSerializer s3 = Connect(top, LocationSerializerAccessRole.Source, out root);
            Assert.Equal(new[] { "backup", "sub", "a.txt" }, Names(root));

            // moto checks signatures only when asked, and then not those of underscored metadata
            // names such as last_modified_time, so only the connect runs with the checks on.
            SignatureChecks("0");
            try
            {
                // The first connect with signature checks on must succeed with the right secret,
                // before the wrong secret is tried.
                top.CreateSerializer(LocationSerializerAccessRole.Source).Connect();
                top.SecretAccessKey = "wrong";
                Exception ex = Assert.Throws<Exception>(() => top.CreateSerializer(LocationSerializerAccessRole.Source).Connect());
                Assert.StartsWith("The request signature we calculated does not match", ex.Message);
            }
            finally
            {
                SignatureChecks("inf");
            }

            // The bucket is emptied of backup, sub and a.txt first, so DeleteBucket is called on
            // an empty bucket.
            foreach (Item item in root.ChildItems)
            {
                s3.Delete(item);
            }
            buckets.DeleteBucket(top.FullBucket);
            Assert.False(buckets.ListBuckets().ContainsKey(top.FullBucket));
        }

        [Fact]
        public void RawS3SourceWithAndWithoutFolderIsCopiedFileByFile()
        {
            // Runs once with the bucket root and once with a folder, because raw keys must be
            // listed relative to either root.
            foreach (string folder in new[] { "/", "bk" })
            {
                S3Location s3 = S3(folder);
                Item srcRoot, root, backRoot;
                LocationSerializer src = Connect(Folder("src"), LocationSerializerAccessRole.Source, out srcRoot);
                TransferTree(srcRoot, src, Connect(s3, LocationSerializerAccessRole.Target, out root));
                s3.BucketCompatibleMode = S3LocationBucketCompatibleMode.Raw;
                LocationSerializer raw = Connect(s3, LocationSerializerAccessRole.Source, out root);
                // In Raw mode each object is a flat item whose name is its key path under the
                // root, so no folder items appear.
                Assert.Equal(new[] { "a.txt", "sub/c.txt", "sub/deep/e.txt" }, Names(root));
                // "back" plus the folder length gives back1 and back2, so the two passes write to
                // separate local folders.
                TransferTree(root, raw, Connect(Folder("back" + folder.Length), LocationSerializerAccessRole.Target, out backRoot));
                Assert.Equal("echo", File.ReadAllText(Path.Combine(dir, "back" + folder.Length, "sub", "deep", "e.txt")));
            }
            Assert.Equal("s3://" + run + "/bk", S3("bk").AutoGeneratedName);
        }

        // The number of requests moto serves before it checks signatures.
        private static void SignatureChecks(string freeRequests)
        {
            using (WebClient client = new WebClient())
            {
                // moto's reset-auth endpoint takes the count as the plain-text body: "0" turns
                // checks on from the next request, and "inf" turns them off.
                client.Headers[HttpRequestHeader.ContentType] = "text/plain";
                client.UploadString(Environment.GetEnvironmentVariable("MIRITIX_S3_SERVICE_URL") + "/moto-api/reset-auth", freeRequests);
            }
        }
    }
}
