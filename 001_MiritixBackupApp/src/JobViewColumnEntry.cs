/*
 * Holds one job list column's settings: name and text through properties, plus width and display
 * position as public fields, with no validation.
 */
using System.Windows.Forms;

using NorreLix;

namespace Miritix.Backup.App
{
	public class JobViewColumnEntry
	{
		public JobViewColumnEntry()
		{
		}

		private string name;
		public string Name
		{
			get 
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		
		private string text;
		public string Text
		{
			get 
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		public int Width;
		public int DisplayIndex;
	}
}
