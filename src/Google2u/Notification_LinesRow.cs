/*
 * Holds one row of an English/Spanish text table with both texts trimmed, readable by index, by
 * column name or as one debug string.
 */
using System;
using UnityEngine;

namespace Google2u
{
	[Serializable]
	public class Notification_LinesRow : IGoogle2uRow
	{
		public string _EN;		// EN
		public string _SP;		// SP

		/// <summary>
		/// The row ID is accepted but not kept; each text is trimmed here, so a null argument
		/// throws a NullReferenceException.
		/// </summary>
		public Notification_LinesRow(string __ID, string __EN, string __SP)
		{
			_EN = __EN.Trim();
			_SP = __SP.Trim();
		}

		public int Length
		{
			get { return 2; }
		}

		public string this[int i]
        {
			get { return GetStringDataByIndex(i); }
		}

		public string GetStringDataByIndex(int index)
		{
			string result = string.Empty;
			switch (index)
			{
				case 0:
					result = _EN.ToString();
					break;
				case 1:
					result = _SP.ToString();
					break;
			}
			return result;
		}

		/// <summary>
		/// Column names match exactly and case-sensitively; any other name yields an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string result = string.Empty;
			switch (colID)
			{
				case "EN":
					result = _EN.ToString();
					break;
				case "SP":
					result = _SP.ToString();
					break;
			}
			return result;
		}

		public override string ToString()
		{
			string result = string.Empty;
			result += "{EN : " + _EN.ToString() + "} ";
			result += "{SP : " + _SP.ToString() + "} ";
			return result;
		}
	}
}
