using System;
using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// Not offered: the wizard hides this location type, and every operation below throws.
    /// </summary>
    public class JlfLocation : DbLocation
    {
        /// <summary>
        /// Bound by name to the JLF page's folder name box.
        /// </summary>
        [ItemAttribute("ITEM4")]
        public string FolderName
        {
            get { return Util.ReadString("ITEM4"); }
            set { Util.WriteString("ITEM4", value); }
        }
        /// <summary>
        /// The JlfLocationFolderType name, bound to the page's media radio group.
        /// </summary>
        [ItemAttribute("ITEM5")]
        public string FolderTypeBinding
        {
            get { return Util.ReadString("ITEM5"); }
            set { Util.WriteString("ITEM5", value); }
        }

        public override Item CreateRootItem()
        {
            throw (new Exception("NOT SUPPORTED"));
        }

        public override LocationSerializer CreateSerializer(LocationSerializerAccessRole accessRole)
        {
            throw (new Exception("NOT SUPPORTED"));
        }

        public override void Initialize(object arg)
        {
            throw (new Exception("NOT SUPPORTED"));
        }

        public override void Finalize(object arg)
        {
            throw (new Exception("NOT SUPPORTED"));
        }
    }
}
