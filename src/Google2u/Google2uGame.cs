/*
 * Holds a bilingual (English and Spanish) text table for the game. `Game` is a lazily created
 * singleton whose constructor fills `Rows` in the same order as the `rowIds` enum, so an enum
 * value cast to int is the list index of its row. Lookups by enum value or by enum name resolve to
 * that index and return a row. The row then gives its text by column position (0 or 1) or by
 * column id ("EN" or "SP"). `Generic_LinesRow` has the same two-column shape and access methods as
 * `GameRow`.
 */
using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// One table row carrying the English and Spanish text for a single key; the key itself is
	/// identified by its position in `Game.Rows`, not by a stored id.
	/// </summary>
	[Serializable] public class GameRow : IGoogle2uRow
	{
		/// <summary>
		/// English text, stored already trimmed of leading and trailing whitespace.
		/// </summary>
		public string _EN;
		public string _SP;
		/// <summary>
		/// Both texts are trimmed, so a null text argument throws NullReferenceException here.
		/// Trimming changes stored values, for example "Opens in: " is kept as "Opens in:" and "
		/// Rise and shine, It's baking time!" loses its leading space.
		/// </summary>
		public GameRow( string __ID, string __EN, string __SP )
		{
			_EN = __EN.Trim();
			_SP = __SP.Trim();
		}
	  	/// <summary>
	  	/// Fixed at 2 to match the two column cases handled by `GetStringDataByIndex`.
	  	/// </summary>
	  	public int Length
		{
			get{ return 2; }
		}
		/// <summary>
		/// Read-only positional access that simply forwards to `GetStringDataByIndex`, so it has
		/// the same out-of-range behaviour.
		/// </summary>
		public string this[int i]
		{
			get 
			{
				return GetStringDataByIndex(i);
			}
		}
		/// <summary>
		/// Column 0 is English and 1 is Spanish; any other index, negative or too large, falls
		/// through the switch and yields an empty string rather than throwing.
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
		/// Matching is exact and case-sensitive: "EN" and "SP" return text, while "en", "ES" or
		/// null all return an empty string.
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
		/// <summary>
		/// Builds a debug form of both columns; the row made from "Share" and "Compartir" prints as
		/// "{EN : Share} {SP : Compartir} ", ending in a space.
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
	/// Singleton holding every game text row, reachable only through `Instance`.
	/// </summary>
	public sealed class Game : IGoogle2uDB
	{
		/// <summary>
		/// Declaration order is the lookup contract: each member's int value must equal the index
		/// of its row in `Rows`. For example `Generic_share` is 4 and matches the fifth `Rows.Add`,
		/// so inserting a member without inserting its row at the same spot shifts every later
		/// lookup.
		/// </summary>
		public enum rowIds {
			Drodpown_Memoirs,
			Drodpown_Mats,
			Drodpown_Hats,
			Drodpown_Clothes,
			Generic_share,
			Generic_confirm,
			General_Buy,
			General_locked,
			Cookbook_title,
			Cookbook_locked,
			Bakery_Closed,
			Bakery_Open,
			Bakery_minutes,
			Bakery_seconds,
			Settings_title,
			Settings_Music,
			Settings_Sound,
			Settings_On,
			Settings_Off,
			Settings_Language,
			Settings_Notif,
			Settings_Code,
			Settings_Send,
			Wardrobe_title,
			Hats_title,
			Generic_newoutfit,
			Generic_Newhat,
			Generic_Clothes,
			Generic_select,
			Mats_title,
			Mats_newmats,
			Clock_Ad,
			Minigame_highscore,
			Exit_Question,
			Exit_Yes,
			Exit_No,
			Notification_Wakeup_0,
			Notification_Wakeup_1,
			Notification_Wakeup_2,
			Notification_Wakeup_3,
			Notification_Wakeup_4,
			Notification_Wakeup_5,
			Notification_Wakeup_6,
			Notification_Wakeup_7,
			Notification_Wakeup_8,
			Notification_Wakeup_9,
			Notification_Wakeup_10,
			Share_Memoirs_0,
			Share_Memoirs_1,
			Share_Memoirs_2,
			Share_Memoirs_3,
			Share_Picture_0,
			Share_Picture_1,
			Share_Picture_2,
			Share_Picture_3,
			Share_Clothes_0,
			Share_Clothes_1,
			Share_Clothes_2,
			Share_Clothes_3,
		};
		/// <summary>
		/// Same names as the enum, in the same order, as plain strings; nothing in this class reads
		/// it.
		/// </summary>
		public string[] rowNames = new string[] { "Drodpown_Memoirs", "Drodpown_Mats", "Drodpown_Hats", "Drodpown_Clothes", "Generic_share", "Generic_confirm", "General_Buy", "General_locked", "Cookbook_title", "Cookbook_locked", "Bakery_Closed", "Bakery_Open", "Bakery_minutes", "Bakery_seconds", "Settings_title", "Settings_Music", "Settings_Sound", "Settings_On", "Settings_Off", "Settings_Language", "Settings_Notif", "Settings_Code", "Settings_Send", "Wardrobe_title", "Hats_title", "Generic_newoutfit", "Generic_Newhat", "Generic_Clothes", "Generic_select", "Mats_title", "Mats_newmats", "Clock_Ad", "Minigame_highscore", "Exit_Question", "Exit_Yes", "Exit_No", "Notification_Wakeup_0", "Notification_Wakeup_1", "Notification_Wakeup_2", "Notification_Wakeup_3", "Notification_Wakeup_4", "Notification_Wakeup_5", "Notification_Wakeup_6", "Notification_Wakeup_7", "Notification_Wakeup_8", "Notification_Wakeup_9", "Notification_Wakeup_10", "Share_Memoirs_0", "Share_Memoirs_1", "Share_Memoirs_2", "Share_Memoirs_3", "Share_Picture_0", "Share_Picture_1", "Share_Picture_2", "Share_Picture_3", "Share_Clothes_0", "Share_Clothes_1", "Share_Clothes_2", "Share_Clothes_3" };
		/// <summary>
		/// Filled once by the constructor with 59 rows, one per enum member. The list is public and
		/// mutable, so adding, removing or reordering entries elsewhere breaks the enum-to-index
		/// mapping.
		/// </summary>
		public List<GameRow> Rows = new List<GameRow>();
		/// <summary>
		/// Holder class for the lazy singleton: `instance` is created only when `NestedGame` is
		/// first touched, which happens on the first read of `Game.Instance`.
		/// </summary>
		class NestedGame
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			static NestedGame()
			{
			}
			
			/// <summary>
			/// The static initializer runs once under the runtime's type initialization, so
			/// concurrent first reads of `Instance` still see a single `Game`.
			/// </summary>
			internal static readonly Game instance = new Game();
		}
		/// <summary>
		/// Private, so the only instance is the one `NestedGame` builds. The rows are added in
		/// exactly the `rowIds` order; the first argument of each call names the matching enum
		/// member.
		/// </summary>
		Game()
		{
			Rows.Add(new GameRow( "Drodpown_Memoirs", "Memoirs", "Memorias" ));
			Rows.Add(new GameRow( "Drodpown_Mats", "Mats", "Manteles" ));
			Rows.Add(new GameRow( "Drodpown_Hats", "Hats", "Sombreros" ));
			Rows.Add(new GameRow( "Drodpown_Clothes", "Clothes", "Atuendos" ));
			Rows.Add(new GameRow( "Generic_share", "Share", "Compartir" ));
			Rows.Add(new GameRow( "Generic_confirm", "Thanks!", "¡Gracias!" ));
			Rows.Add(new GameRow( "General_Buy", "Buy!", "¡Comprar!" ));
			Rows.Add(new GameRow( "General_locked", "Locked", "Bloqueado" ));
			Rows.Add(new GameRow( "Cookbook_title", "Cookbook", "Recetario" ));
			Rows.Add(new GameRow( "Cookbook_locked", "Locked", "Bloqueado" ));
			Rows.Add(new GameRow( "Bakery_Closed", "Closed", "Cerrado" ));
			Rows.Add(new GameRow( "Bakery_Open", "Opens in: ", "Abrimos en: " ));
			Rows.Add(new GameRow( "Bakery_minutes", "m", "m" ));
			Rows.Add(new GameRow( "Bakery_seconds", "s", "s" ));
			Rows.Add(new GameRow( "Settings_title", "Settings", "Ajustes" ));
			Rows.Add(new GameRow( "Settings_Music", "Music", "Música" ));
			Rows.Add(new GameRow( "Settings_Sound", "Sound", "Sonido" ));
			Rows.Add(new GameRow( "Settings_On", "On", "Encendido" ));
			Rows.Add(new GameRow( "Settings_Off", "Off", "Apagado" ));
			Rows.Add(new GameRow( "Settings_Language", "Language", "Lenguaje" ));
			Rows.Add(new GameRow( "Settings_Notif", "Notifications", "Notificaciones" ));
			Rows.Add(new GameRow( "Settings_Code", "ENTER THE CODE", "INGRESA EL CÓDIGO" ));
			Rows.Add(new GameRow( "Settings_Send", "SEND", "ENVIAR" ));
			Rows.Add(new GameRow( "Wardrobe_title", "Wardrobe", "Armario" ));
			Rows.Add(new GameRow( "Hats_title", "Hats", "Sombreros" ));
			Rows.Add(new GameRow( "Generic_newoutfit", "New Outfit", "Nuevo Atuendo" ));
			Rows.Add(new GameRow( "Generic_Newhat", "New Hat", "Nuevo Sombrero" ));
			Rows.Add(new GameRow( "Generic_Clothes", "New Clothes", "Nueva Ropa" ));
			Rows.Add(new GameRow( "Generic_select", "Select", "Seleccionar" ));
			Rows.Add(new GameRow( "Mats_title", "Mats", "Manteles" ));
			Rows.Add(new GameRow( "Mats_newmats", "New Mats", "Nuevos Manteles" ));
			Rows.Add(new GameRow( "Clock_Ad", "Ad", "Anuncio" ));
			Rows.Add(new GameRow( "Minigame_highscore", "High Score", "Récord" ));
			Rows.Add(new GameRow( "Exit_Question", "Are you sure you want to exit?", "Seguro que deseas salir?" ));
			Rows.Add(new GameRow( "Exit_Yes", "Yes", "Sí" ));
			Rows.Add(new GameRow( "Exit_No", "NO!", "No" ));
			Rows.Add(new GameRow( "Notification_Wakeup_0", " Rise and shine, It's baking time!", "Buen día alegría. ¡Hora de cocinar!" ));
			Rows.Add(new GameRow( "Notification_Wakeup_1", "Customers are waiting, let's get baking!", "Los clientes ya van a llegar. ¡A cocinar!" ));
			Rows.Add(new GameRow( "Notification_Wakeup_2", "Time to beat it and knead it!", "¡Es tiempo de amasar y hornear!" ));
			Rows.Add(new GameRow( "Notification_Wakeup_3", "Bakers gotta bake!", "¡El horno está listo y los clientes también!" ));
			Rows.Add(new GameRow( "Notification_Wakeup_4", "Time to roll...And place them in the oven!", "¡Hora del pan! ¡El que madruga no ayuna!" ));
			Rows.Add(new GameRow( "Notification_Wakeup_5", "Mornin' good lookin'! Whatcha' cookin'?!", "¡Conejillo, la gente quiere panecillos!" ));
			Rows.Add(new GameRow( "Notification_Wakeup_6", "A new day a new cake!", "Despierta con calma, y hornea alimento para el alma." ));
			Rows.Add(new GameRow( "Notification_Wakeup_7", "Wake and bake time!", "¡Despertar y cocinar, la mejor manera de amar!" ));
			Rows.Add(new GameRow( "Notification_Wakeup_8", "Time to rise and shine!", "¡Una mañana de amor para el comedor!" ));
			Rows.Add(new GameRow( "Notification_Wakeup_9", "Bake the date! Good morning!", "¡Que buen día! ¡A hornear alegría!" ));
			Rows.Add(new GameRow( "Notification_Wakeup_10", "Did you forget about us?", "¿Te olvidaste de nosotros?" ));
			Rows.Add(new GameRow( "Share_Memoirs_0", "One of the many memoirs my beloved customers have given me for baking their town a better place! #BunnyBuns", "Uno de muchos recuerdos que me han regalado mis preciados clientes por cocinarles un pueblo más lindo.  #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Memoirs_1", "There is no better way of thanking me for my work than a reminder of my customers! #BunnyBuns", "¡No hay mejor manera de agradecerme por mi trabajo que con recuerdo de mis clientes! #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Memoirs_2", "Objects say a lot about someone. It's great to get to know my customers better! #BunnyBuns", "Los objetos dicen mucho acerca de alguien. ¡Es maravilloso conocer mejor a mis clientes!  #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Memoirs_3", "A Special surprise from a special customer! #BunnyBuns", "¡Una sorpresa especial de un cliente especial!  #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Picture_0", "My customers are like family and a family needs pictures!  #BunnyBuns", "¡Mis clientes son como familia y toda familia tiene fotos junta!  #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Picture_1", "Customers are family when you have pictures with them! #BunnyBuns", "¡Los clientes se convierten en familia cuando tienes fotos con ellos!  #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Picture_2", "Each customer brings something special to the table! #BunnyBuns", "¡Cada cliente pone algo especial en la mesa!  #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Picture_3", "You know you have changed a life when you start to form part of it! #BunnyBuns", "¡Sabes que has cambiado una vida cuando formas parte de ella!  #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Clothes_0", "New apron! Oh my! I'm ready to cook with style! #BunnyBuns", "¡Nuevo delantal! ¡Ooh lá lá , estoy listo para cocinar con estilo!  #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Clothes_1", "Pie season is right around the corner! Come and checkout all the items this season's apron collection has to offer!  #BunnyBuns", "¡La temporada de pay está a la vuelta de la esquina! ¡Ven a checar la colección de delantales que ofrece esta temporada!  #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Clothes_2", "Life is what you bake of it, and i'm loving my new cook look! Apron lover!  #BunnyBuns", "¡La vida es lo que horneas de ella, y yo estoy enamorado de mi nuevo look! ¡Amo mi nuevo delantal!  #BunnyBuns www.bakery-game.example" ));
			Rows.Add(new GameRow( "Share_Clothes_3", "Looking sharp for the customers always brings them back! Check out my new apron!  #BunnyBuns", "¡Una buena presentación siempre trae clientes de regreso! ¡Checa mi nuevo delantal!  #BunnyBuns www.bakery-game.example" ));
		}
		/// <summary>
		/// The first read triggers construction of the whole table; later reads return the same
		/// object.
		/// </summary>
		public static Game Instance
		{
			get
			{
				return NestedGame.instance;
			}
		}
		/// <summary>
		/// Resolves a name such as "Settings_Music" through Enum.Parse, which is case-sensitive
		/// here, and uses the resulting value as the list index. Enum.Parse also accepts numeric
		/// text, so "4" returns the `Generic_share` row. An unknown, empty or null name throws a
		/// type derived from ArgumentException. So does a number past the last row, such as "99",
		/// through the list indexer. All of these are caught, logged through Unity's error log, and
		/// answered with null.
		/// </summary>
		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow theReturnRow = null;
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
		/// <summary>
		/// Casts the enum value straight to the list index, so a declared member returns its row
		/// with no parsing. The result is typed as the row interface, so callers must cast to reach
		/// `_EN` or `_SP`.
		/// </summary>
		public IGoogle2uRow GetGenRow( rowIds in_RowID )
		{
			IGoogle2uRow theReturnRow = null;
			try
			{
				theReturnRow = Rows[ (int)in_RowID ];
			}
			catch ( System.Collections.Generic.KeyNotFoundException e )
			{
				UnityEngine.Debug.LogError( in_RowID+" not found: "+e.Message );
			}
			return theReturnRow;
		}
		/// <summary>
		/// Same index lookup as the enum overload of `GetGenRow`, but it returns the concrete
		/// `GameRow`, so callers can read the text fields directly.
		/// </summary>
		public GameRow GetRow( rowIds in_RowID )
		{
			GameRow theReturnRow = null;
			try
			{
				theReturnRow = Rows[ (int)in_RowID ];
			}
			catch ( System.Collections.Generic.KeyNotFoundException e )
			{
				UnityEngine.Debug.LogError( in_RowID+" not found: "+e.Message );
			}
			return theReturnRow;
		}
		/// <summary>
		/// Same name parsing and error handling as the string overload of `GetGenRow`: an
		/// unparseable or out-of-range name is logged and yields null. On success it returns a
		/// `GameRow` instead of the interface.
		/// </summary>
		public GameRow GetRow( string in_RowString )
		{
			GameRow theReturnRow = null;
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
	/// <summary>
	/// Two-column row with the same layout and access rules as `GameRow`: trimmed English and
	/// Spanish text with empty-string results for unknown columns.
	/// </summary>
	[Serializable] public class Generic_LinesRow : IGoogle2uRow
	{
		public string _EN;
		public string _SP;
		/// <summary>
		/// Trims both texts, so a null text argument throws NullReferenceException; only the two
		/// texts are kept.
		/// </summary>
		public Generic_LinesRow( string __ID, string __EN, string __SP )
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
		/// Index 0 gives English and 1 gives Spanish; every other index returns an empty string.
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
		/// Accepts only the exact, case-sensitive ids "EN" and "SP"; any other id returns an empty
		/// string.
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
		/// <summary>
		/// Produces the same "{EN : ...} {SP : ...} " debug layout as `GameRow`, with a trailing
		/// space.
		/// </summary>
		public override string ToString()
		{
			string temp = string.Empty;
			temp = temp+"{EN : "+_EN.ToString()+"} ";
			temp = temp+"{SP : "+_SP.ToString()+"} ";
			return temp;
		}
	}
}
