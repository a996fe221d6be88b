// Stand-in for the Google2u plug-in's interfaces: only the members the generated tables in src/Google2u implement.
namespace Google2u
{
	/// <summary>
	/// One row of a generated table: one string per language column.
	/// </summary>
	public interface IGoogle2uRow
	{
		/// <summary>
		/// Number of language columns, the valid indexes being 0 to Length-1.
		/// </summary>
		int Length { get; }
		string this[int i] { get; }
		/// <summary>
		/// Column text by position; an unknown index gives an empty string.
		/// </summary>
		string GetStringDataByIndex( int index );
		/// <summary>
		/// Column text by id ("EN", "SP", ...); an unknown id gives an empty string.
		/// </summary>
		string GetStringData( string colID );
	}

	/// <summary>
	/// A generated table, searchable by row name.
	/// </summary>
	public interface IGoogle2uDB
	{
		/// <summary>
		/// The row named in_RowString, or null (after logging) when there is none.
		/// </summary>
		IGoogle2uRow GetGenRow( string in_RowString );
	}
}
