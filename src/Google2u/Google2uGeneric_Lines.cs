using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// Lines a customer may say when it walks in and orders. LanguageWizard.GetRandomCustomerText
	/// picks one of Rows at random, so every row must be a complete line on its own.
	/// </summary>
	public sealed class Generic_Lines : IGoogle2uDB
	{
		/// <summary>
		/// An enum value is used directly as an index into Rows, so members must stay in the same
		/// order as the Rows.Add sequence.
		/// </summary>
		public enum rowIds {
			Generic_Line_0,
			Generic_Line_1,
			Generic_Line_2,
			Generic_Line_3,
			Generic_Line_4,
			Generic_Line_5,
			Generic_Line_6,
			Generic_Line_7,
			Generic_Line_8,
			Generic_Line_9,
		};
		public List<Generic_LinesRow> Rows = new List<Generic_LinesRow>();
		class NestedGeneric_Lines
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			static NestedGeneric_Lines()
			{
			}

			internal static readonly Generic_Lines instance = new Generic_Lines();
		}
		/// <summary>
		/// Each row must sit at the index of its rowIds member.
		/// </summary>
		Generic_Lines()
		{
			Rows.Add(new Generic_LinesRow( "Generic_Line_0", "Mmm, it smells so good in here!", "¡Mmm, qué rico huele aquí!" ));
			Rows.Add(new Generic_LinesRow( "Generic_Line_1", "Hello! Could you bake something for me?", "¡Hola! ¿Me horneas algo?" ));
			Rows.Add(new Generic_LinesRow( "Generic_Line_2", "I've been waiting all day for this!", "¡Esperé todo el día para esto!" ));
			Rows.Add(new Generic_LinesRow( "Generic_Line_3", "One fresh pastry, please!", "¡Un pan recién horneado, por favor!" ));
			Rows.Add(new Generic_LinesRow( "Generic_Line_4", "Your buns are the best in town!", "¡Tus panes son los mejores del pueblo!" ));
			Rows.Add(new Generic_LinesRow( "Generic_Line_5", "I'm so hungry! What's in the oven?", "¡Tengo mucha hambre! ¿Qué hay en el horno?" ));
			Rows.Add(new Generic_LinesRow( "Generic_Line_6", "Good morning, little baker!", "¡Buenos días, pequeño panadero!" ));
			Rows.Add(new Generic_LinesRow( "Generic_Line_7", "I'd like something sweet today.", "Hoy quiero algo dulce." ));
			Rows.Add(new Generic_LinesRow( "Generic_Line_8", "Take your time, I'll wait right here.", "Sin prisa, aquí te espero." ));
			Rows.Add(new Generic_LinesRow( "Generic_Line_9", "Just like last time, please!", "¡Lo mismo que la última vez, por favor!" ));
		}
		public static Generic_Lines Instance
		{
			get
			{
				return NestedGeneric_Lines.instance;
			}
		}
		/// <summary>
		/// Enum.Parse is case-sensitive. An unknown name is logged and null is returned.
		/// </summary>
		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			return GetRow( in_RowString );
		}
		public Generic_LinesRow GetRow( rowIds in_RowID )
		{
			Generic_LinesRow theReturnRow = null;
			try
			{
				theReturnRow = Rows[ (int)in_RowID ];
			}
			catch ( ArgumentOutOfRangeException e )
			{
				UnityEngine.Debug.LogError( in_RowID+" not found: "+e.Message );
			}
			return theReturnRow;
		}
		/// <summary>
		/// A name that is not in rowIds is logged and yields null instead of throwing.
		/// </summary>
		public Generic_LinesRow GetRow( string in_RowString )
		{
			Generic_LinesRow theReturnRow = null;
			try
			{
				theReturnRow = Rows[ (int)Enum.Parse( typeof(rowIds), in_RowString ) ];
			}
			catch(ArgumentException)
			{
				UnityEngine.Debug.LogError( in_RowString+" is not a member of the rowIds enumeration." );
			}
			return theReturnRow;
		}
	}
}
