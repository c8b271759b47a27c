/*
 * Holds one image entry as three plain properties, Image, Numer and Obraz, with no checks; the
 * constructor starts them as an empty string, zero and null.
 */
using System.Drawing;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
	public sealed class YapNETImageItem : IYapNETImageItem
	{
		private string _Image;

		private int _Numer;

		private Bitmap _Obraz;

		public string Image
		{
			get
			{
				return _Image;
			}
			set
			{
				_Image = value;
			}
		}

		public int Numer
		{
			get
			{
				return _Numer;
			}
			set
			{
				_Numer = value;
			}
		}

		public Bitmap Obraz
		{
			get
			{
				return _Obraz;
			}
			set
			{
				_Obraz = value;
			}
		}

		public YapNETImageItem()
		{
			_Numer = 0;
			_Image = "";
			_Obraz = null;
		}
	}
}
