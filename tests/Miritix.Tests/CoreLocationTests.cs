/*
 * Builds a fresh temporary tree for each test and runs folder and ZIP locations through their
 * serializers the way a job does: connect, crawl, tag filters, transfer items and hash them. xUnit
 * creates a new instance for each test, so the constructor gives each test its own src tree and
 * Dispose deletes it. Connect returns a connected serializer together with its crawled root, and
 * TransferTree copies a tree parent first. The transfer test writes to a folder, writes a ZIP in
 * two separate runs, then reads the ZIP back as a source and copies it out to a folder.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Miritix.Backup.Core;
using Xunit;

namespace Miritix.Tests
{
    /// <summary>
    /// The Windows folder and ZIP locations, made by LocationFactory and used through their
    /// serializers as a job uses them.
    /// </summary>
    public class CoreLocationTests : IDisposable
    {
        /// <summary>
        /// Combining a new GUID into the name keeps the folders of separate instances apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "CoreLocation" + Guid.NewGuid().ToString("N"));

        public CoreLocationTests()
        {
            CoreStore.Start();
            // Builds src/a.txt, src/b.log, src/sub/c.txt and src/sub/d.log; "charlie" is the 7
            // bytes the size assert expects.
            Directory.CreateDirectory(Path.Combine(dir, "src", "sub"));
            File.WriteAllText(Path.Combine(dir, "src", "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(dir, "src", "b.log"), "log");
            File.WriteAllText(Path.Combine(dir, "src", "sub", "c.txt"), "charlie");
            File.WriteAllText(Path.Combine(dir, "src", "sub", "d.log"), "log");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The serializer is created for the role and connected before the root is crawled
        /// recursively; the caller disconnects it.
        /// </summary>
        private LocationSerializer Connect(Location location, LocationSerializerAccessRole role, out Item root)
        {
            LocationSerializer serializer = location.CreateSerializer(role);
            serializer.Connect();
            root = location.CreateRootItem();
            serializer.Crawl(root, true);
            return serializer;
        }

        private WindowsFolderLocation Folder(string name)
        {
            WindowsFolderLocation location = (WindowsFolderLocation)LocationFactory.CreateNewLocation(LocationType.WINDOWS);
            location.FolderName = Path.Combine(dir, name);
            return location;
        }

        /// <summary>
        /// Transfers each item before its children, so a folder exists at the target before its
        /// files are written into it.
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

        [Fact]
        public void ZipFilenameTakesFields()
        {
            StaticFieldData field = FieldFactory.CreateStaticField();
            field.Name = "{User: Disk}";
            field.Value = "d2";
            FieldFactory.AddStaticField(field);
            ZipLocation zip = (ZipLocation)LocationFactory.CreateNewLocation(LocationType.ZIP_FILE);
            zip.Filename = dir + "/{User: Disk}-{DateTime: yyyy}.zip";
            // With the field deleted, its placeholder stays in the name as written while the date
            // field is still replaced.
            FieldFactory.DeleteStaticField(field.Name);
            Assert.Equal(dir + "/{User: Disk}-" + DateTime.Now.Year + ".zip", zip.FilenameT);
            FieldFactory.AddStaticField(field);
            Assert.Equal(dir + "/d2-" + DateTime.Now.Year + ".zip", zip.FilenameT);
            // The root item's full name is the expanded file name followed by "/".
            Assert.Equal(zip.FilenameT + "/", zip.CreateRootItem().Fullname);
            FieldFactory.DeleteStaticField(field.Name);
        }

        [Fact]
        public void WindowsFolderTreeIsCrawledAndFiltersTagged()
        {
            FileFilter exclude = (FileFilter)FilterFactory.CreateFilter(FilterType.FileFilter, FilterMethod.Exclude);
            exclude.EnableNameCriteria = true;
            exclude.NameMatchAlgorithm = FilterStringMatchAlgorithm.Wildcards;
            exclude.NameMatchPattern = "*.log";
            FileFilter include = (FileFilter)FilterFactory.CreateFilter(FilterType.FileFilter, FilterMethod.Include);
            include.EnableNameCriteria = true;
            include.NameMatchAlgorithm = FilterStringMatchAlgorithm.Wildcards;
            include.NameMatchPattern = "d.*";

            Item root;
            Connect(Folder("src"), LocationSerializerAccessRole.Source, out root);
            // The filters are applied in list order, which decides the result for an item that
            // both of them match.
            root.DoTagFilterRecursively(new Filter[] { exclude, include });

            // Folders first, then files by name.
            Assert.Equal(new[] { "sub", "a.txt", "b.log" }, Array.ConvertAll(root.ChildItems, i => i.Name));
            Item sub = root.ChildItems[0];
            Assert.IsType<WindowsFolderItem>(sub);
            Assert.Equal("sub/c.txt", sub.ChildItems[0].FullnameRel);
            // 7 is the byte length of "charlie".
            Assert.Equal(7, sub.ChildItems[0].Size);
            // a.txt matches neither filter, so it keeps None.
            Assert.Equal(FilterResult.None, root.ChildItems[1].TagFilterResult);
            Assert.Equal(FilterResult.Exclude, root.ChildItems[2].TagFilterResult);
            // The later filter wins.
            Assert.Equal(FilterResult.Include, sub.ChildItems[1].TagFilterResult);

            Assert.Throws<Exception>(() => Folder("missing").CreateSerializer(LocationSerializerAccessRole.Source).Connect());
        }

        [Fact]
        public void FilesAndFoldersAreTransferredToAFolderAndIntoAZip()
        {
            Item srcRoot;
            LocationSerializer src = Connect(Folder("src"), LocationSerializerAccessRole.Source, out srcRoot);

            // A target root is created only when the location allows it, and never when read-only.
            WindowsFolderLocation tgtLocation = Folder("tgt/copy");
            // The target folder does not exist and auto-create is off, so connecting throws.
            Assert.Throws<Exception>(() => tgtLocation.CreateSerializer(LocationSerializerAccessRole.Target).Connect());
            tgtLocation.AutoCreateTargetRootFolder = true;
            tgtLocation.ReadOnly = true;
            Assert.Throws<Exception>(() => tgtLocation.CreateSerializer(LocationSerializerAccessRole.Target).Connect());
            tgtLocation.ReadOnly = false;
            Item tgtRoot;
            LocationSerializer tgt = Connect(tgtLocation, LocationSerializerAccessRole.Target, out tgtRoot);
            // Index 1 is a.txt, because folders sort before files.
            Item file = srcRoot.ChildItems[1];
            src.TransferItemTo(file, tgt);
            TransferTree(srcRoot.ChildItems[0], src, tgt);
            Assert.Equal("charlie", File.ReadAllText(Path.Combine(dir, "tgt", "copy", "sub", "c.txt")));
            // Compared to the second, the transferred file keeps the source's last write time.
            Assert.Equal(file.LastModifiedDate.Value.ToString("yyyyMMddHHmmss"), File.GetLastWriteTime(Path.Combine(dir, "tgt", "copy", "a.txt")).ToString("yyyyMMddHHmmss"));
            tgt.Crawl(tgtRoot, true);
            // b.log was never transferred, so the target holds only sub and a.txt.
            Assert.Equal(new[] { "sub", "a.txt" }, Array.ConvertAll(tgtRoot.ChildItems, i => i.Name));
            Assert.Equal(src.HashItem((FsItem)file), tgt.HashItem((FsItem)tgtRoot.ChildItems[1]));

            ZipLocation zipLocation = (ZipLocation)LocationFactory.CreateNewLocation(LocationType.ZIP);
            zipLocation.Filename = Path.Combine(dir, "b.zip");
            zipLocation.Password = "secret";
            zipLocation.CompressionLevel = 9;
            // The ZIP file does not exist yet, so it cannot be opened as a source.
            Assert.Throws<Exception>(() => zipLocation.CreateSerializer(LocationSerializerAccessRole.Source).Connect());
            Item zipRoot;
            LocationSerializer zip = Connect(zipLocation, LocationSerializerAccessRole.Target, out zipRoot);
            Assert.Empty(zipRoot.ChildItems);
            TransferTree(srcRoot.ChildItems[0], src, zip);
            // Disconnecting ends the first run; the next Connect opens the same file as a second
            // run.
            zip.Disconnect();

            // A later run replaces what it writes again and keeps the other entries.
            File.WriteAllText(Path.Combine(dir, "src", "sub", "c.txt"), "changed");
            src.Crawl(srcRoot, true);
            zip = Connect(zipLocation, LocationSerializerAccessRole.Target, out zipRoot);
            src.TransferItemTo(srcRoot.ChildItems[1], zip);
            src.TransferItemTo(srcRoot.ChildItems[0].ChildItems[0], zip);
            zip.Disconnect();

            zip = Connect(zipLocation, LocationSerializerAccessRole.Source, out zipRoot);
            Assert.Equal(new[] { "sub", "a.txt" }, Array.ConvertAll(zipRoot.ChildItems, i => i.Name));
            // d.log, written only by the first run, is still in the archive next to the rewritten
            // c.txt.
            Assert.Equal(new[] { "sub/c.txt", "sub/d.log" }, Array.ConvertAll(zipRoot.ChildItems[0].ChildItems, i => i.FullnameRel));
            Assert.Equal(src.HashItem((FsItem)file), zip.HashItem((FsItem)zipRoot.ChildItems[1]));
            // The root, named after the file, is never filtered, so it cannot exclude its items.
            FileFilter zipNames = (FileFilter)FilterFactory.CreateFilter(FilterType.FileFilter, FilterMethod.Exclude);
            zipNames.EnableNameCriteria = true;
            zipNames.NameMatchAlgorithm = FilterStringMatchAlgorithm.Wildcards;
            zipNames.NameMatchPattern = "*.zip";
            zipRoot.DoTagFilterRecursively(new Filter[] { zipNames });
            // a.txt does not match *.zip, and the root is skipped, so no item is excluded.
            Assert.Equal(FilterResult.None, zipRoot.ChildItems[1].TagFilterResult);
            Item backRoot;
            WindowsFolderLocation back = Folder("back");
            back.AutoCreateTargetRootFolder = true;
            LocationSerializer backSerializer = Connect(back, LocationSerializerAccessRole.Target, out backRoot);
            TransferTree(zipRoot, zip, backSerializer);
            zip.Disconnect();
            Assert.Equal("changed", File.ReadAllText(Path.Combine(dir, "back", "sub", "c.txt")));
            Assert.Equal("log", File.ReadAllText(Path.Combine(dir, "back", "sub", "d.log")));
            using (ZipFile z = new ZipFile(zipLocation.Filename))
            {
                // A password was set on the location, so the entries are stored encrypted.
                Assert.True(z.GetEntry("a.txt").IsCrypted);
            }
        }
    }
}
