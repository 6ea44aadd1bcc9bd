/*
 * Reads and writes a backup location over FTP through the Modal client, which Connect builds from
 * the FtpLocation settings and Disconnect releases, so every remote call must come between those
 * two. GetChildItems turns one remote folder listing into folder and file items for the tree walk.
 * TransferItemTo copies one item to another serializer, streaming straight into the target when it
 * supplies an upload stream and otherwise staging through a temporary local file. WriteFolder and
 * WriteFile create remote entries and apply Unix permissions when the location allows chmod, while
 * this serializer's own database read and write members throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.Common;
using GalraVex;
using Miritix.CrossDb;

namespace Miritix.Backup.Core {
	public class FtpSerializerUtil : FsSerializerUtil {
		/// <summary>
		/// Null until Connect builds it and again after Disconnect; every listing, download,
		/// upload, chmod and delete goes through it.
		/// </summary>
		private FtpModal Modal;

		public FtpSerializerUtil(Location locationData, LocationSerializerAccessRole accessRole)
			: base(locationData, accessRole) {
		}

		/// <summary>
		/// Builds the child list in two passes over one listing so that all folders come before all
		/// files; a listing of b.txt then a/ yields a/ then b.txt. It also stores the array in
		/// parentItem.ChildItems, replacing any earlier children. Entries that are neither folders,
		/// files nor their links are dropped without a log.
		/// </summary>
		private List<Item> GetChildItems(Item parentItem) {
			if (!(parentItem is FtpFolderItem) && !(parentItem is FtpRootItem)) {
				throw new Exception("Not supported Item. only folder and root iemms are supported.");
			}

			List<Item> itemList = new List<Item>();

			List<FtpModalItem> remoteList = Modal.ListFolder(parentItem.Fullname);
			foreach (FtpModalItem remoteItem in remoteList) {
				if (remoteItem.Name != null && remoteItem.Name.Length > 0) {
					if (remoteItem.ItemType == FtpModalItemType.Folder || remoteItem.ItemType == FtpModalItemType.FolderLink) {
						FtpFolderItem folderItem = new FtpFolderItem();
						folderItem.Name = remoteItem.Name;
						folderItem.ParentItem = parentItem;
						folderItem.CreationDate = remoteItem.CreationDate;
						folderItem.LastModifiedDate = remoteItem.LastModifiedDate;
						folderItem.Size = remoteItem.Size;
						folderItem.MD5 = remoteItem.MD5;
						folderItem.UnixPermissions = remoteItem.UnixPermissions;
						// A link is kept as an ordinary folder item, and only the UnixLink text
						// marks it.
						if (remoteItem.ItemType == FtpModalItemType.FolderLink) {
							folderItem.UnixLink = "Folder Link";
						}
						itemList.Add(folderItem);
					}
				}
				else {
					// A null or empty name is warned about here and again in the file pass below,
					// since both loops test every entry.
					Log.Warning(LogKey, "Ignorng zero length directory in directory: " + parentItem.Fullname);
				}
			}

			foreach (FtpModalItem remoteItem in remoteList) {
				if (remoteItem.Name != null && remoteItem.Name.Length > 0) {
					if (remoteItem.ItemType == FtpModalItemType.File || remoteItem.ItemType == FtpModalItemType.FileLink) {
						FtpFileItem fileItem = new FtpFileItem();
						fileItem.Name = remoteItem.Name;
						fileItem.ParentItem = parentItem;
						fileItem.CreationDate = remoteItem.CreationDate;
						fileItem.LastModifiedDate = remoteItem.LastModifiedDate;
						fileItem.Size = remoteItem.Size;
						fileItem.MD5 = remoteItem.MD5;
						fileItem.UnixPermissions = remoteItem.UnixPermissions;
						if (remoteItem.ItemType == FtpModalItemType.FileLink) {
							fileItem.UnixLink = "File Link";
						}
						itemList.Add(fileItem);
					}
				}
				else {
					Log.Warning(LogKey, "Ignorng zero length filename in directory: " + parentItem.Fullname);
				}
			}
			parentItem.ChildItems = itemList.ToArray();

			return itemList;
		}


		/// <summary>
		/// Hands the listing method to the caller as a delegate, so the tree walk lists this
		/// location through Modal.
		/// </summary>
		public override GetChildItemsProc CreateGetChildItemsProc() {
			return new GetChildItemsProc(this.GetChildItems);
		}

		public override void TransferItemTo(Item item, LocationSerializer targetSerializer) {
			if (item is DbItem) {
				if (item is DbTableItem) {
					if (!targetSerializer.IsTableExist(item.Name)) {
						StreamReader reader = null;
						DdlDataTable ddt = DdlDataTable.LoadFromStream(reader.BaseStream);
						targetSerializer.CreateTable(ddt);
					}
					DbDataReader tableReader = CreateTableDbReader(item.Name);

					targetSerializer.WriteDbTable(item as DbTableItem, tableReader);

					tableReader.Close();
				}
				else {
					throw new Exception("not implemented yet");
				}
			}
			else if (item is FsItem) {
				// Nothing is written for the root item.
				if (item is FtpRootItem) {
				}
				else if (item is FtpFileItem) {
					// A non-null stream lets the download go straight into the target; a null
					// result selects the temporary file path below.
					Stream targetStream = targetSerializer.StartOpenFileStreamForWrite(item as FsItem);
					if (targetStream != null) {
						try {
							Modal.GetFile(targetStream, item.Fullname);
						}
						finally {
							// Runs even when the download throws, so the target always gets to
							// close its upload stream.
							targetSerializer.EndOpenFileStreamForWrite(item as FsItem, targetStream);
						}
					}
					else {
						string tempFilename = Path.GetTempFileName();
						try {
							Modal.GetFile(tempFilename, item.Fullname);
							FileInfo fi = new FileInfo(tempFilename);
							using (Stream stream = fi.OpenRead()) {
								targetSerializer.WriteFile(item as FsItem, stream);
							}
						}
						finally {
							// Removes the staged copy whether or not the download or the write
							// succeeded.
							File.Delete(tempFilename);
						}
					}
				}
				else if (item is FtpFolderItem) {
					targetSerializer.WriteFolder((FolderItem)item);
				}
				else {
					throw new Exception("unknown or unsupported item " + item.ToString());
				}
			}
			else {
				throw new Exception("not implemented yet");
			}
		}

		/// <summary>
		/// Builds the remote path by placing the item under a new root item of this location. A
		/// failure in mkdir or chmod is logged and not thrown, so it does not reach the caller.
		/// </summary>
		public override void WriteFolder(FolderItem item) {
			FtpLocation ftpLocation = (FtpLocation)base.LocationData;
			string remoteName = item.FormFullname(base.LocationData.CreateRootItem());
			try {
				Modal.Mkdir(remoteName);
				if (ftpLocation.FtpServerSupportChmod && string.IsNullOrEmpty(item.UnixPermissions) == false) {
					Chmod(item, remoteName);
				}
			}
			catch (Exception ex) {
				Log.Error(LogKey, ex.Message);
			}
		}

		/// <summary>
		/// Unlike WriteFolder, upload errors reach the caller. Permissions are set only when the
		/// location reports chmod support and the item carries a permission string.
		/// </summary>
		public override void WriteFile(FsItem item, Stream sourceStream) {
			FtpLocation ftpLocation = (FtpLocation)base.LocationData;
			string remoteName = item.FormFullname(base.LocationData.CreateRootItem());
			Modal.PutFile(sourceStream, remoteName);
			if (ftpLocation.FtpServerSupportChmod && string.IsNullOrEmpty(item.UnixPermissions) == false) {
				Chmod(item, remoteName);
			}
		}

		/// <summary>
		/// A refused chmod is only logged as a warning, and the written file or folder stays in
		/// place without those permissions.
		/// </summary>
		private void Chmod(FsItem item, string remoteFilename) {
			string chmodString = StringUtil.ToChmodString(item.UnixPermissions);
			if (Modal.Chmod(remoteFilename, chmodString)) {
				if (item.IsFolderItem) {
					Log.Normal(LogKey, "Directory permissions set to " + chmodString);
				}
				else {
					Log.Normal(LogKey, "File permissions set to " + chmodString);
				}
			}
			else {
				if (item.IsFolderItem) {
					Log.Warning(LogKey, "Failed to chmod directory permissions.");
				}
				else {
					Log.Warning(LogKey, "Failed to chmod file permissions.");
				}
			}
		}

		public override DbDataReader CreateTableDbReader(string tableName) {
			throw new Exception("not supported (yet).");
		}

		/// <summary>
		/// Opens pathname on the local file system, not over the FTP connection.
		/// </summary>
		public override Stream CreateFileReaderStream(string pathname) {
			FileInfo fileInfo = new FileInfo(pathname);
			return fileInfo.OpenRead();
		}

		public override void WriteDbTable(DbTableItem item, DbDataReader reader) {
			throw new Exception("not supported (yet).");
		}

		public override void WriteDbView(DbItem item) {
			throw new Exception("not supported (yet).");
		}

		public override void WriteDbProgram(DbItem item) {
			throw new Exception("not supported (yet).");
		}

		public override string ReadTableDdl(string tableName) {
			throw new Exception("not supported (yet).");
		}

		public override bool IsTableExist(string tableName) {
			throw new Exception("not supported (yet).");
		}

		public override void CreateTable(DdlDataTable dt) {
			throw new Exception("not supported (yet).");
		}



		public override void Connect() {
			Log.Enter(LogKey);
			FtpLocation location = (FtpLocation)base.LocationData;
			bool followSymLink = location.FollowSymbolicLink;
			bool retrievePermission = false;
			bool asOriginalPermission = false;
			// Maps the link permission setting to two flags: not retrieving clears both,
			// RetrieveFileItemPermission sets both, and RetriveLinkPermission sets only
			// retrievePermission. Any other value throws before a connection is made.
			if (location.SymbolicLinkPermissionRetrieveMethod != SymbolicLinkPermissionRetrieveMethod.DoNotRetrievePermission) {
				retrievePermission = true;
				if (location.SymbolicLinkPermissionRetrieveMethod == SymbolicLinkPermissionRetrieveMethod.RetrieveFileItemPermission) {
					asOriginalPermission = true;
				}
				else if (location.SymbolicLinkPermissionRetrieveMethod == SymbolicLinkPermissionRetrieveMethod.RetriveLinkPermission) {
					asOriginalPermission = false;
				}
				else {
					throw new Exception("Unsupported SymbolicLinkPermissionRetrieveMethod:" + location.SymbolicLinkPermissionRetrieveMethod.ToString());
				}
			}
			else {
				retrievePermission = false;
			}

			// Anonymous login uses fixed credentials in place of the stored username and password;
			// every other setting is passed the same way.
			if (location.EnableAnonymousLogin) {
				Modal = new FtpXceed(location.Hostname, location.Port, location.PassiveMode, "anonymous", "guest@ftp.example", location.Timeout, location.EnableCustomEncoding, location.CustomEncodingCodePage, followSymLink, retrievePermission, asOriginalPermission);
			}
			else {
				Modal = new FtpXceed(location.Hostname, location.Port, location.PassiveMode, location.Username, location.Password, location.Timeout, location.EnableCustomEncoding, location.CustomEncodingCodePage, followSymLink, retrievePermission, asOriginalPermission);
			}
			// LogKey and ShouldAbort are handed over before Connect so the client shares this
			// serializer's log key and abort check from its first call.
			Modal.LogKey = LogKey;
			Modal.ShouldAbort = this.ShouldAbort;
			Modal.Connect();

			// Check folder
			string folderName = location.FolderNameT;
			// A source folder must already exist. A target first passes EnsureReadonlyChecked and
			// has its folder created only if AutoCreateTargetRootFolder is set. Any throw here
			// leaves Connected unchanged while Modal is already connected.
			if (AccessRole == LocationSerializerAccessRole.Source) {
				if (Modal.IsFolderExists(folderName) == false) {
					throw new Exception("Source folder: " + folderName + " not exists.");
				}
			}
			else if (AccessRole == LocationSerializerAccessRole.Target) {
				this.EnsureReadonlyChecked();
				if (Modal.IsFolderExists(folderName) == false) {
					if (location.AutoCreateTargetRootFolder) {
						Modal.Mkdir(folderName);
					}
					else {
						throw new Exception("Target folder: " + folderName + " not exists. (if you set AutoCreateRootFolder, in Location setting, to true, the folder can be automatically created.)");
					}

				}
			}
			else {
				throw new Exception("Unknown request");
			}

			Connected = true; // must call
		}

		public override void Disconnect() {
			// Cleared first, so Connected is false even if the client's disconnect throws.
			Connected = false;

			Log.Enter(LogKey);
			Modal.Disconnect();
			// Dropping the client means a later remote call needs a new Connect.
			Modal = null;
			Log.Leave(LogKey);
		}

		public override void CreateTable(string ddl) {
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// A file is hashed by downloading it whole to a temporary file and taking the MD5 of its
		/// bytes, so cost grows with file size. The using block closes the stream before finally
		/// deletes the file, which would otherwise still be open. A folder hashes only its relative
		/// path, so two folders with the same relative path give the same value whatever they hold.
		/// </summary>
		public override string HashItem(FsItem item) {
			if (item is FtpFileItem) {
				string tempFilename = Path.GetTempFileName();
				try {
					Modal.GetFile(tempFilename, item.Fullname);
					FileInfo fi = new FileInfo(tempFilename);
					using (Stream stream = fi.OpenRead()) {
						return CryptUtil.ToMD5(stream);
					}
				}
				finally {
					File.Delete(tempFilename);
				}
			}
			else if (item is FtpFolderItem) {
				return CryptUtil.ToMD5(item.FullnameRel);
			}
			else {
				throw new Exception("unsupported request");
			}
		}



		/// <summary>
		/// A folder goes with all of its children, which are deleted first.
		/// </summary>
		public override void Delete(Item item) {
			// The children come from a fresh remote listing, which also replaces item.ChildItems.
			if (item.IsFolderItem) {
				foreach (Item childItem in GetChildItems(item)) {
					Delete(childItem);
				}
			}
			// The folder flag tells the client whether to remove a directory or a file.
			Modal.Delete(item.Fullname, item.IsFolderItem);
		}



		/// <summary>
		/// Returns an upload stream only when Modal is the client type built in Connect; null, also
		/// returned before Connect, tells a caller such as TransferItemTo to write through
		/// WriteFile from a temporary file instead.
		/// </summary>
		public override Stream StartOpenFileStreamForWrite(FsItem item) {
			if (Modal is FtpXceed) {
				FtpXceed xceed = (FtpXceed)Modal;
				return xceed.GetUploadStream(item.FormFullname(LocationData.CreateRootItem()));
			}
			return null;
		}

		/// <summary>
		/// Closing the stream ends the upload; for any other client type the stream is left as it
		/// is.
		/// </summary>
		public override void EndOpenFileStreamForWrite(FsItem item, Stream stream) {
			if (Modal is FtpXceed) {
				stream.Close();
			}
		}
	}
}
