using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// One trimmed English and Spanish tutorial text per key; the key itself is not stored,
	/// because the row's position in Tutorial.Rows identifies it.
	/// </summary>
	[Serializable] public class TutorialRow : IGoogle2uRow
	{
		public string _EN;
		public string _SP;
		/// <summary>
		/// Both texts are trimmed, and passing null for either text throws here.
		/// </summary>
		public TutorialRow( string __ID, string __EN, string __SP )
		{
			_EN = __EN.Trim();
			_SP = __SP.Trim();
		}
	  	public int Length
		{
			get{ return 2; }
		}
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
			switch( colID )
			{
				case "EN": returnString = _EN.ToString(); break;
				case "SP": returnString = _SP.ToString(); break;
			}
			return returnString;
		}
		public override string ToString()
		{
			string temp = string.Empty;
			temp = temp+"{EN : "+_EN.ToString()+"} ";
			temp = temp+"{SP : "+_SP.ToString()+"} ";
			return temp;
		}
	}
	/// <summary>
	/// Tutorial chat texts, read through LanguageWizard.GetTutorialText: "first_memoir" and
	/// "first_picture" come from TutorialManager, and the "tutorial_" rows are the MessageID of
	/// the ChatTriggerer on each step of the tutorial chain, listed in the order they play.
	/// </summary>
	public sealed class Tutorial : IGoogle2uDB
	{
		/// <summary>
		/// An enum value is used directly as an index into Rows, so members must stay in the same
		/// order as the Rows.Add sequence.
		/// </summary>
		public enum rowIds {
			first_memoir,
			first_picture,
			tutorial_welcome,
			tutorial_first_client,
			tutorial_drag_shape,
			tutorial_drag_filling,
			tutorial_press_cook,
			tutorial_tap_bake,
			tutorial_drag_pastry,
			tutorial_collect_coins,
			tutorial_second_round,
			tutorial_rank,
			tutorial_shop_closed,
			tutorial_use_bell,
			tutorial_book_coins,
			tutorial_book_open,
			tutorial_book_buy,
		};
		public List<TutorialRow> Rows = new List<TutorialRow>();
		class NestedTutorial
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			static NestedTutorial()
			{
			}

			internal static readonly Tutorial instance = new Tutorial();
		}
		/// <summary>
		/// Each row must sit at the index of its rowIds member.
		/// </summary>
		Tutorial()
		{
			Rows.Add(new TutorialRow( "first_memoir", "A customer gave you a memoir! Each one uncovers a piece of their picture. Find them all in Memoirs.", "¡Un cliente te regaló un recuerdo! Cada uno descubre una parte de su foto. Encuéntralos en Memorias." ));
			Rows.Add(new TutorialRow( "first_picture", "You found every piece! The picture is now in your album.", "¡Encontraste todas las piezas! La foto ya está en tu álbum." ));
			Rows.Add(new TutorialRow( "tutorial_welcome", "Welcome to your very own bakery! Let's get baking.", "¡Bienvenido a tu propia panadería! Vamos a hornear." ));
			Rows.Add(new TutorialRow( "tutorial_first_client", "Here comes your first customer! The bubble shows what they want.", "¡Aquí viene tu primer cliente! La burbuja muestra lo que quiere." ));
			Rows.Add(new TutorialRow( "tutorial_drag_shape", "Drag a shape onto the table.", "Arrastra una forma a la mesa." ));
			Rows.Add(new TutorialRow( "tutorial_drag_filling", "Now drag a filling onto the table.", "Ahora arrastra un relleno a la mesa." ));
			Rows.Add(new TutorialRow( "tutorial_press_cook", "Press Cook to put it in the oven.", "Presiona Cocinar para meterlo al horno." ));
			Rows.Add(new TutorialRow( "tutorial_tap_bake", "Tap quickly to bake it faster!", "¡Toca rápido para hornear más rápido!" ));
			Rows.Add(new TutorialRow( "tutorial_drag_pastry", "It's ready! Drag the pastry to your customer.", "¡Está listo! Arrastra el pan a tu cliente." ));
			Rows.Add(new TutorialRow( "tutorial_collect_coins", "Well done! Tap the coins to collect them.", "¡Muy bien! Toca las monedas para recogerlas." ));
			Rows.Add(new TutorialRow( "tutorial_second_round", "More customers are coming. Serve them all!", "Vienen más clientes. ¡Atiéndelos a todos!" ));
			Rows.Add(new TutorialRow( "tutorial_rank", "Happy customers raise your bakery's rank. Fill the bar to rank up!", "Los clientes felices suben el rango de tu panadería. ¡Llena la barra para subir de rango!" ));
			Rows.Add(new TutorialRow( "tutorial_shop_closed", "The shop is closed and everyone went home.", "La tienda cerró y todos se fueron a casa." ));
			Rows.Add(new TutorialRow( "tutorial_use_bell", "Ring the bell to call the customers back right away!", "¡Toca la campana para que los clientes vuelvan de inmediato!" ));
			Rows.Add(new TutorialRow( "tutorial_book_coins", "You have enough coins for a new recipe book!", "¡Tienes suficientes monedas para un nuevo recetario!" ));
			Rows.Add(new TutorialRow( "tutorial_book_open", "Tap the recipe button to see your books.", "Toca el botón de recetas para ver tus libros." ));
			Rows.Add(new TutorialRow( "tutorial_book_buy", "Buy the next book to bake new pastries!", "¡Compra el siguiente libro para hornear nuevos panes!" ));
		}
		public static Tutorial Instance
		{
			get
			{
				return NestedTutorial.instance;
			}
		}
		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			return GetRow( in_RowString );
		}
		/// <summary>
		/// Enum.Parse is case-sensitive. A name that is not in rowIds is logged and yields null
		/// instead of throwing.
		/// </summary>
		public TutorialRow GetRow( string in_RowString )
		{
			TutorialRow theReturnRow = null;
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
