/*
 * Holds a fixed table of 44 bilingual gift descriptions in one shared instance. The private
 * constructor fills Rows in rowIds order, and GetRow turns a name into the rowIds member whose
 * integer value is its index in Rows. Each row hands out its two texts either by column index or
 * by column id. The instance is built the first time Instance is read, because only Instance
 * touches the nested holder type, and the runtime runs that type's static initializer once.
 */
using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// One trimmed English and Spanish gift description per key; the key itself is not stored,
	/// because the row's position in Customer_Trinkets.Rows identifies it.
	/// </summary>
	[Serializable] public class Customer_TrinketsRow : IGoogle2uRow
	{
		/// <summary>
		/// English text as trimmed by the constructor; column 0 and column id "EN" both return it.
		/// </summary>
		public string _EN;
		/// <summary>
		/// Spanish text as trimmed by the constructor; column 1 and column id "SP" both return it.
		/// </summary>
		public string _SP;
		/// <summary>
		/// Both texts are trimmed, and passing null for either text throws here.
		/// </summary>
		public Customer_TrinketsRow( string __ID, string __EN, string __SP )
		{
			_EN = __EN.Trim();
			_SP = __SP.Trim();
		}
	  	/// <summary>
	  	/// Fixed at 2 to match the two columns GetStringDataByIndex serves, so a loop over 0 to
	  	/// Length - 1 reads English and then Spanish.
	  	/// </summary>
	  	public int Length
		{
			get{ return 2; }
		}
		/// <summary>
		/// Goes through GetStringDataByIndex, so row[5] or row[-1] gives an empty string instead of
		/// throwing.
		/// </summary>
		public string this[int i]
		{
			get 
			{
				return GetStringDataByIndex(i);
			}
		}
		/// <summary>
		/// 0 is English and 1 is Spanish; any other index returns an empty string.
		/// </summary>
		public string GetStringDataByIndex( int index )
		{
			string returnString = string.Empty;
			switch( index )
			{
				case 0: returnString = _EN.ToString(); break;
				case 1: returnString = _SP.ToString(); break;
			}
			return returnString;
		}
		/// <summary>
		/// Only the exact ids "EN" and "SP" match. Anything else returns an empty string.
		/// </summary>
		public string GetStringData( string colID )
		{
			string returnString = string.Empty;
			// A C# switch on a string compares exactly, so "en" or " EN" falls through to the
			// empty string.
			switch( colID )
			{
				case "EN": returnString = _EN.ToString(); break;
				case "SP": returnString = _SP.ToString(); break;
			}
			return returnString;
		}
		/// <summary>
		/// For the first row this gives "{EN : A packet of seeds from their garden.} {SP : Un sobre
		/// de semillas de su jardín.} ", with a trailing space.
		/// </summary>
		public override string ToString()
		{
			string temp = string.Empty;
			temp = temp+"{EN : "+_EN.ToString()+"} ";
			temp = temp+"{SP : "+_SP.ToString()+"} ";
			return temp;
		}
	}
	/// <summary>
	/// Gift descriptions, read through LanguageWizard.GetTrinketText with the id that
	/// ClientsGifts.GetGiftDescription builds: "Customer_" + client + "_Trinket_" + gift, for
	/// clients 0 to 10 (ClientsManager.TotalClients) and gifts 0 to 3. Gifts 0 to 2 are the
	/// keepsakes; gift 3 is the client's picture.
	/// </summary>
	public sealed class Customer_Trinkets : IGoogle2uDB
	{
		/// <summary>
		/// An enum value is used directly as an index into Rows, so members must stay in the same
		/// order as the Rows.Add sequence.
		/// </summary>
		public enum rowIds {
			/// <summary>
			/// Members take consecutive values from 0, so Customer_c_Trinket_g has the value 4 * c
			/// + g; for example Customer_2_Trinket_3 is 4 * 2 + 3 = 11.
			/// </summary>
			Customer_0_Trinket_0,
			Customer_0_Trinket_1,
			Customer_0_Trinket_2,
			Customer_0_Trinket_3,
			Customer_1_Trinket_0,
			Customer_1_Trinket_1,
			Customer_1_Trinket_2,
			Customer_1_Trinket_3,
			Customer_2_Trinket_0,
			Customer_2_Trinket_1,
			Customer_2_Trinket_2,
			Customer_2_Trinket_3,
			Customer_3_Trinket_0,
			Customer_3_Trinket_1,
			Customer_3_Trinket_2,
			Customer_3_Trinket_3,
			Customer_4_Trinket_0,
			Customer_4_Trinket_1,
			Customer_4_Trinket_2,
			Customer_4_Trinket_3,
			Customer_5_Trinket_0,
			Customer_5_Trinket_1,
			Customer_5_Trinket_2,
			Customer_5_Trinket_3,
			Customer_6_Trinket_0,
			Customer_6_Trinket_1,
			Customer_6_Trinket_2,
			Customer_6_Trinket_3,
			Customer_7_Trinket_0,
			Customer_7_Trinket_1,
			Customer_7_Trinket_2,
			Customer_7_Trinket_3,
			Customer_8_Trinket_0,
			Customer_8_Trinket_1,
			Customer_8_Trinket_2,
			Customer_8_Trinket_3,
			Customer_9_Trinket_0,
			Customer_9_Trinket_1,
			Customer_9_Trinket_2,
			Customer_9_Trinket_3,
			Customer_10_Trinket_0,
			Customer_10_Trinket_1,
			Customer_10_Trinket_2,
			/// <summary>
			/// Value 43 by 4 * 10 + 3, the last index, so Rows must hold exactly 44 entries for
			/// every member to resolve.
			/// </summary>
			Customer_10_Trinket_3,
		};
		/// <summary>
		/// Public and writable, yet GetRow relies on each index; inserting or removing a row shifts
		/// every later index, so GetRow would then return the neighbouring description.
		/// </summary>
		public List<Customer_TrinketsRow> Rows = new List<Customer_TrinketsRow>();
		/// <summary>
		/// Only Instance reads this holder's field, so the constructor runs on the first Instance
		/// read rather than when Customer_Trinkets is first referenced.
		/// </summary>
		class NestedCustomer_Trinkets
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			static NestedCustomer_Trinkets()
			{
			}

			/// <summary>
			/// The constructor is private, so this is the only Customer_Trinkets that code outside
			/// the class can reach.
			/// </summary>
			internal static readonly Customer_Trinkets instance = new Customer_Trinkets();
		}
		/// <summary>
		/// Each row must sit at the index of its rowIds member.
		/// </summary>
		Customer_Trinkets()
		{
			// Only the order of these calls places a row; the id string passed first is not used
			// for placement, so it matches its rowIds member by convention only.
			Rows.Add(new Customer_TrinketsRow( "Customer_0_Trinket_0", "A packet of seeds from their garden.", "Un sobre de semillas de su jardín." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_0_Trinket_1", "A little watering can, well used.", "Una pequeña regadera, muy usada." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_0_Trinket_2", "A pressed flower, kept in a book for years.", "Una flor prensada, guardada en un libro por años." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_0_Trinket_3", "A photo of them in their garden, holding one of your buns.", "Una foto en su jardín, sosteniendo uno de tus panes." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_1_Trinket_0", "A lucky guitar pick.", "Una púa de guitarra de la suerte." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_1_Trinket_1", "Sheet music for a song about bread.", "Una partitura de una canción sobre pan." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_1_Trinket_2", "A tiny drum that still keeps the beat.", "Un tambor pequeñito que aún lleva el ritmo." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_1_Trinket_3", "A photo from their first concert, in the front row.", "Una foto de su primer concierto, en primera fila." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_2_Trinket_0", "A seashell that sounds like the sea.", "Una concha que suena como el mar." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_2_Trinket_1", "An old compass that always points home.", "Una brújula vieja que siempre apunta a casa." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_2_Trinket_2", "A message in a bottle, still unread.", "Un mensaje en una botella, aún sin leer." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_2_Trinket_3", "A photo on the deck of their boat.", "Una foto en la cubierta de su barco." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_3_Trinket_0", "A bookmark with a bunny on it.", "Un separador con un conejito." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_3_Trinket_1", "Reading glasses, a little crooked.", "Unos lentes de lectura, un poco chuecos." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_3_Trinket_2", "Their favorite novel, full of notes.", "Su novela favorita, llena de notas." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_3_Trinket_3", "A photo among towers of books at the library.", "Una foto entre torres de libros en la biblioteca." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_4_Trinket_0", "A paintbrush with dried blue paint.", "Un pincel con pintura azul seca." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_4_Trinket_1", "A palette with every color of the rainbow.", "Una paleta con todos los colores del arcoíris." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_4_Trinket_2", "A small sketch of your bakery.", "Un pequeño dibujo de tu panadería." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_4_Trinket_3", "A photo next to their biggest painting.", "Una foto junto a su pintura más grande." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_5_Trinket_0", "A shiny medal from a race.", "Una medalla brillante de una carrera." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_5_Trinket_1", "A whistle on a red string.", "Un silbato con un cordón rojo." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_5_Trinket_2", "A sweatband that has seen many games.", "Una muñequera que ha visto muchos partidos." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_5_Trinket_3", "A photo at the finish line, arms up high.", "Una foto en la meta, con los brazos en alto." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_6_Trinket_0", "A soft ball of pink yarn.", "Un suave ovillo de estambre rosa." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_6_Trinket_1", "A knitted scarf, made just for you.", "Una bufanda tejida, hecha solo para ti." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_6_Trinket_2", "An old recipe card from their grandmother.", "Una vieja receta de su abuela." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_6_Trinket_3", "A photo by the fire, knitting a sweater.", "Una foto junto al fuego, tejiendo un suéter." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_7_Trinket_0", "A hand-drawn map with an X on it.", "Un mapa dibujado a mano con una X." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_7_Trinket_1", "A small lantern for dark caves.", "Una pequeña linterna para cuevas oscuras." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_7_Trinket_2", "A fossil shaped like a snail.", "Un fósil con forma de caracol." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_7_Trinket_3", "A photo at the top of a tall mountain.", "Una foto en la cima de una montaña alta." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_8_Trinket_0", "A lens from an old telescope.", "Una lente de un telescopio viejo." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_8_Trinket_1", "A star chart with their favorite stars circled.", "Un mapa estelar con sus estrellas favoritas marcadas." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_8_Trinket_2", "A little stone that fell from the sky.", "Una piedrita que cayó del cielo." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_8_Trinket_3", "A photo under a sky full of stars.", "Una foto bajo un cielo lleno de estrellas." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_9_Trinket_0", "A tiny teacup with a chipped rim.", "Una tacita con el borde despostillado." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_9_Trinket_1", "A tin of their special tea blend.", "Una lata de su mezcla especial de té." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_9_Trinket_2", "A silver sugar spoon.", "Una cucharita de plata para el azúcar." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_9_Trinket_3", "A photo at a tea party with your pastries.", "Una foto en una fiesta de té con tus panes." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_10_Trinket_0", "A little toy car, missing one wheel.", "Un cochecito de juguete al que le falta una rueda." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_10_Trinket_1", "Their luckiest marble.", "Su canica de la suerte." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_10_Trinket_2", "A crayon drawing of you baking.", "Un dibujo con crayones de ti horneando." ));
			Rows.Add(new Customer_TrinketsRow( "Customer_10_Trinket_3", "A photo with frosting all over their face.", "Una foto con la cara llena de betún." ));
		}
		/// <summary>
		/// Every caller gets the same object, so a change made to Rows is seen by all of them.
		/// </summary>
		public static Customer_Trinkets Instance
		{
			get
			{
				return NestedCustomer_Trinkets.instance;
			}
		}
		/// <summary>
		/// Returns exactly what GetRow returns, typed as the interface, so an unknown name gives
		/// null here as well.
		/// </summary>
		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			return GetRow( in_RowString );
		}
		/// <summary>
		/// Enum.Parse is case-sensitive. A name that is not in rowIds (such as a client id of 11
		/// or more) is logged and yields null instead of throwing.
		/// </summary>
		public Customer_TrinketsRow GetRow( string in_RowString )
		{
			Customer_TrinketsRow theReturnRow = null;
			try
			{
				// Enum.Parse also takes a number as text: "11" gives Customer_2_Trinket_3, while
				// "50" parses to an undefined value, and Rows[50] then throws
				// ArgumentOutOfRangeException, which derives from ArgumentException and is caught
				// below. A null name throws ArgumentNullException, which is caught too.
				theReturnRow = Rows[ (int)Enum.Parse( typeof(rowIds), in_RowString ) ];
			}
			catch(ArgumentException)
			{
				// For a null name the concatenation treats null as empty, so the message starts
				// with " is not a member".
				UnityEngine.Debug.LogError( in_RowString+" is not a member of the rowIds enumeration." );
			}
			return theReturnRow;
		}
	}
}
