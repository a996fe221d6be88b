/*
 * Holds one row of a thirteen-language store text table as trimmed strings, one field per language
 * column. The data can be read three ways: by index through the indexer and GetStringDataByIndex,
 * by column name through GetStringData, or as one concatenated string through ToString. If a
 * column is added, Length and the index order must stay in step with the field list.
 */
using System;
using UnityEngine;

namespace Google2u
{
	[Serializable]
	public class StoreRow : IGoogle2uRow
	{
		public string _EN;		// EN
		public string _SP;		// SP
		public string _FR;		// FR
		public string _pt_BR;		// pt-BR
		public string _RU;		// RU
		public string _CN_Simplified;		// CN-Simplified
		public string _CN_Taiwan;		// CN-Taiwan
		public string _JPN;		// JPN
		public string _GER;		// GER
		public string _ITA;		// ITA
		public string _KOR;		// KOR
		public string _THAI;		// THAI
		public string _MY_ms;		// MY-ms

		/// <summary>
		/// The ID argument is dropped; each of the thirteen texts is trimmed, so any null argument
		/// throws a NullReferenceException.
		/// </summary>
		public StoreRow(string __ID, string __EN, string __SP, string __FR, string __pt_BR, string __RU, string __CN_Simplified, string __CN_Taiwan, string __JPN, string __GER, string __ITA, string __KOR, string __THAI, string __MY_ms)
		{
			_EN = __EN.Trim();
			_SP = __SP.Trim();
			_FR = __FR.Trim();
			_pt_BR = __pt_BR.Trim();
			_RU = __RU.Trim();
			_CN_Simplified = __CN_Simplified.Trim();
			_CN_Taiwan = __CN_Taiwan.Trim();
			_JPN = __JPN.Trim();
			_GER = __GER.Trim();
			_ITA = __ITA.Trim();
			_KOR = __KOR.Trim();
			_THAI = __THAI.Trim();
			_MY_ms = __MY_ms.Trim();
		}

		/// <summary>
		/// Thirteen matches the indices 0 through 12 that GetStringDataByIndex handles, so callers
		/// can loop from 0 to Length - 1.
		/// </summary>
		public int Length
		{
			get { return 13; }
		}

		public string this[int i]
        {
			get { return GetStringDataByIndex(i); }
		}

		/// <summary>
		/// Index order follows the field declarations, so 3 gives _pt_BR and 12 gives _MY_ms;
		/// negative or larger indices match no case and return an empty string.
		/// </summary>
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
				case 2:
					result = _FR.ToString();
					break;
				case 3:
					result = _pt_BR.ToString();
					break;
				case 4:
					result = _RU.ToString();
					break;
				case 5:
					result = _CN_Simplified.ToString();
					break;
				case 6:
					result = _CN_Taiwan.ToString();
					break;
				case 7:
					result = _JPN.ToString();
					break;
				case 8:
					result = _GER.ToString();
					break;
				case 9:
					result = _ITA.ToString();
					break;
				case 10:
					result = _KOR.ToString();
					break;
				case 11:
					result = _THAI.ToString();
					break;
				case 12:
					result = _MY_ms.ToString();
					break;
			}
			return result;
		}

		/// <summary>
		/// Keys are the field names without the leading underscore, so "pt_BR" and "CN_Simplified"
		/// match, while the hyphenated header forms "pt-BR" and "CN-Simplified" return an empty
		/// string, as does any difference in letter case.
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
				case "FR":
					result = _FR.ToString();
					break;
				case "pt_BR":
					result = _pt_BR.ToString();
					break;
				case "RU":
					result = _RU.ToString();
					break;
				case "CN_Simplified":
					result = _CN_Simplified.ToString();
					break;
				case "CN_Taiwan":
					result = _CN_Taiwan.ToString();
					break;
				case "JPN":
					result = _JPN.ToString();
					break;
				case "GER":
					result = _GER.ToString();
					break;
				case "ITA":
					result = _ITA.ToString();
					break;
				case "KOR":
					result = _KOR.ToString();
					break;
				case "THAI":
					result = _THAI.ToString();
					break;
				case "MY_ms":
					result = _MY_ms.ToString();
					break;
			}
			return result;
		}

		/// <summary>
		/// Each column is written as "{name : value} " in index order, for example "{EN : Gems} {SP
		/// : Gemas} ...", so the result ends with a trailing space.
		/// </summary>
		public override string ToString()
		{
			string result = string.Empty;
			result += "{EN : " + _EN.ToString() + "} ";
			result += "{SP : " + _SP.ToString() + "} ";
			result += "{FR : " + _FR.ToString() + "} ";
			result += "{pt_BR : " + _pt_BR.ToString() + "} ";
			result += "{RU : " + _RU.ToString() + "} ";
			result += "{CN_Simplified : " + _CN_Simplified.ToString() + "} ";
			result += "{CN_Taiwan : " + _CN_Taiwan.ToString() + "} ";
			result += "{JPN : " + _JPN.ToString() + "} ";
			result += "{GER : " + _GER.ToString() + "} ";
			result += "{ITA : " + _ITA.ToString() + "} ";
			result += "{KOR : " + _KOR.ToString() + "} ";
			result += "{THAI : " + _THAI.ToString() + "} ";
			result += "{MY_ms : " + _MY_ms.ToString() + "} ";
			return result;
		}
	}
}
