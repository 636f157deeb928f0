/*
 * Runs library operations over HTTP. Upload, check-in, check-out, undo check-out, delete, move,
 * copy, rename and folder creation are sent as URL-encoded commands to the author.dll RPC
 * endpoint. Listing, Document ID lookup and version history use GetListItems or GetVersions calls
 * whose XML replies are walked by path. Every RPC operation rebuilds the shared command,
 * requestBody and response buffers. Each one first runs CheckLibrary, and its result is checked by
 * CheckResponse, which throws on a msg= field. Results are pushed out through the a(...)
 * callbacks, and those and the base events are forwarded to the host only when it is an ibr30cm.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
internal class ibr30hk : ibr30a9 {
	
	/// <summary>
	/// Stays null unless the host is an ibr30cm; every forwarding method checks for that.
	/// </summary>
	private ibr30cm owner = null;
	private ibr30dr library = new ibr30dr();
	private ibr30dr rawEntry = new ibr30dr();
	private ibr30dr subfolder = new ibr30dr();
	private ibr30dr pagingId = new ibr30dr();
	private ibr30dr scope = new ibr30dr();
	private ibr30dr docMetaInfo = new ibr30dr();
	private ibr30dr docComment = new ibr30dr();
	private ibr30dr rowLimit = new ibr30dr();
	/// <summary>
	/// Filled by f(string); cleared both there and by e().
	/// </summary>
	private ibr30b versions = new ibr30b();
	private ibr30dr response = new ibr30dr();
	private ibr30dr requestBody = new ibr30dr();
	/// <summary>
	/// Shared scratch buffer: each operation resets it with j or b() before appending, so a nested
	/// call such as the upload inside b(string,string) overwrites it.
	/// </summary>
	private ibr30dr command = new ibr30dr();
	private ibr30dr documentId = new ibr30dr();
	private ibr30dr localFile = new ibr30dr();
	
	public ibr30hk( object host , object context ) : base( host , context ) {
		if( host is ibr30cm ) {
			owner = (ibr30cm) host;
		}
		// Exceptions of type ibr30b6 thrown by the initial reset are swallowed, so construction
		// does not fail on them.
		try {
			e();
		}
		catch( ibr30b6 ) {
		}
	}
	
	public ibr30b d() {
		return versions;
	}
	
	public string p() {
		return localFile.a();
	}
	
	public void h( string value ) {
		localFile.j( value );
	}
	
	/// <summary>
	/// The DocMetaInfo, DocComment and RowLimit settings are not cleared here, so they survive a
	/// reset.
	/// </summary>
	public void e() {
		localFile.j( "" );
		documentId.j( "" );
		library.j( "" );
		rawEntry.j( "" );
		subfolder.j( "" );
		pagingId.j( "" );
		scope.j( "" );
		versions.Clear();
		response.j( "" );
		requestBody.j( "" );
		command.j( "" );
		base.e();
	}
	
	/// <summary>
	/// When the reply has a msg= field, the text from after msg= up to the next newline becomes the
	/// message of error 909, e.g. "msg=File is locked" followed by a newline throws 909 "File is
	/// locked".
	/// </summary>
	private void CheckResponse( string text ) {
		ibr30dr buffer = new ibr30dr();
		buffer.l( text );
		int pos = buffer.e( "msg=" );
		if( pos > 0 ) {
			buffer.a( pos + 4 , buffer.a( '\n' , pos ) );
			throw new ibr30b6( 909 , buffer.a() );
		}
	}
	
	/// <summary>
	/// Resets the base request, sends the body bytes with the x-vermeer content type as both type
	/// and header, and copies the reply into result.
	/// </summary>
	private void PostVermeerRequest( ibr30dr body , ibr30dr result ) {
		base.a3();
		m( 1 );
		p( v() );
		w( z() );
		am( "application/x-vermeer-urlencoded" );
		ai( "X-Vermeer-Content-Type: application/x-vermeer-urlencoded" );
		((ibr30ak)this).a( 0L );
		// The local file is attached only when one is set and field e is null.
		if( localFile.e() > 0 && ((ibr30ch)this).e == null ) {
			ao( p() );
		}
		a( body.c() );
		// abl, when set, overrides the target; otherwise author.dll's path is appended to abk as
		// is, with no separator added, so abk needs its own trailing slash.
		if( abl.e() > 0 ) {
			q( abl.a() );
			n( 2 );
		}
		else {
			ibr30dr url = new ibr30dr();
			url.j( abk.a() );
			url.k( "_vti_bin/_vti_aut/author.dll" );
			q( url.a() );
			n( 2 );
		}
		result.b( bk() );
	}
	
	/// <summary>
	/// Uploads the local file with put_option=overwrite, using the DocMetaInfo and DocComment
	/// settings.
	/// </summary>
	public void i( string remoteFile ) {
		ibr30dr name = new ibr30dr();
		name.j( remoteFile );
		CheckLibrary();
		// With no remote name, the local file's last path segment is used, e.g. "docs/a.txt" gives
		// "a.txt".
		if( name.e() == 0 ) {
			name.j( p() );
			int backslash = name.a( '\\' );
			int slash = name.a( '/' );
			// A backslash is used only when it comes after the last slash found.
			if( backslash != -1 && backslash > slash ) {
				name.c( backslash + 1 );
			}
			else if( slash != -1 ) {
				name.c( slash + 1 );
			}
		}
		ValidateFileNames( p() , name.a() );
		command.j( "method=put+document%3a5%2e0%2e2%2e6738&service_name=&document=[document_name=" );
		command.f( library.a() );
		command.k( "/" );
		command.f( name.a() );
		command.k( ";meta_info=[" );
		command.k( docMetaInfo.a() );
		command.k( "]]&put_option=overwrite&comment=" );
		command.f( docComment.a() );
		command.k( "&keep_checked_out=false\n" );
		requestBody.j( command.a() );
		PostVermeerRequest( requestBody , response );
		CheckResponse( response.a() );
	}
	
	public void g( string folderName ) {
		CheckLibrary();
		if( aw( folderName ) <= 0 ) throw new ibr30b6( 903 , "The folder name you provided was invalid." );
		command.b();
		command.k( "method=create+url-directories%3a5%2e0%2e2%2e6738&urldirs=[[url=" );
		command.f( library.a() );
		command.k( "/" );
		command.f( folderName );
		command.k( ";meta_info=[vti_isbrowsable;BR|true;" );
		command.k( "vti_isscriptable;BR|true]]]" );
		requestBody.j( command.a() );
		PostVermeerRequest( requestBody , response );
		CheckResponse( response.a() );
	}
	
	/// <summary>
	/// When a local file is set, it is uploaded under the same name before the check-in; command is
	/// rebuilt afterwards, so the upload's use of it does no harm.
	/// </summary>
	public void b( string remoteFile , string comment ) {
		CheckLibrary();
		if( remoteFile == null || remoteFile.Length == 0 ) throw new ibr30b6( 908 , "The remote filename you provided is invalid." );
		if( localFile.e() != 0 ) i( remoteFile );
		command.j( "method=checkin+document%3a5%2e0%2e2%2e6738&document_name=" );
		command.f( library.a() );
		command.k( "/" );
		command.f( remoteFile );
		command.k( "&comment=" );
		command.f( comment );
		command.k( "&keep_checked_out=false\n" );
		PostVermeerRequest( command , response );
		CheckResponse( response.a() );
	}
	
	public void d( string remoteFile ) {
		CheckLibrary();
		command.j( "method=checkout+document%3a5%2e0%2e2%2e6738&document_name=" );
		command.f( library.a() );
		command.k( "/" );
		command.f( remoteFile );
		PostVermeerRequest( command , response );
		CheckResponse( response.a() );
	}
	
	public void c( string remoteFile ) {
		CheckLibrary();
		if( remoteFile.Length == 0 ) throw new ibr30b6( 908 , "The remote filename you provided is invalid." );
		command.j( "method=uncheckout+document%3a5%2e0%2e2%2e6738&rlsshortterm=false&document_name=" );
		command.f( library.a() );
		command.k( "/" );
		command.f( remoteFile );
		PostVermeerRequest( command , response );
		CheckResponse( response.a() );
	}
	
	public override void c4( string remoteFile ) {
		CheckLibrary();
		if( remoteFile.Length == 0 ) throw new ibr30b6( 908 , "The remote filename you provided is invalid." );
		command.j( "method=remove+documents%3a5%2e0%2e2%2e6738&url_list=[" );
		command.f( library.a() );
		command.k( "/" );
		command.f( remoteFile );
		command.k( "]" );
		PostVermeerRequest( command , response );
		CheckResponse( response.a() );
	}
	
	/// <summary>
	/// Download: builds the target as abk + library + "/" + remoteFile and calls n(1) instead of
	/// going through PostVermeerRequest.
	/// </summary>
	public void m( string remoteFile ) {
		CheckLibrary();
		if( localFile.e() == 0 && ((ibr30ch)this).i == null ) throw new ibr30b6( 908 , "The local filename you provided is invalid." );
		if( remoteFile.Length == 0 ) throw new ibr30b6( 908 , "The remote filename you provided is invalid." );
		base.a3();
		m( 1 );
		p( v() );
		w( z() );
		// The local file name becomes the destination only when field i is null.
		if( ((ibr30ch)this).i == null ) base.h( p() );
		command.j( abk.a() );
		command.f( library.a() );
		command.k( "/" );
		command.f( remoteFile );
		q( command.a() );
		n( 1 );
	}
	
	/// <summary>
	/// Lists the library (or Subfolder) ordered by ID, raising one a(...) callback per row.
	/// PagingId is replaced by the next page's position, so repeated calls walk the pages.
	/// </summary>
	public void c() {
		ibr30dr resultPath = new ibr30dr();
		ibr30dr path = new ibr30dr();
		ibr30dr queryOptions = new ibr30dr();
		y();
		CheckLibrary();
		d( "GetListItems" , resultPath );
		g( "listName" , library.a() );
		g( "viewName" , "" );
		g( "query" , "<Query><OrderBy><FieldRef Name=\"ID\" /></OrderBy></Query>" );
		g( "viewFields" , "" );
		ibr30dr viewFields = new ibr30dr();
		viewFields.j( "<ViewFields><FieldRef Name=\"LinkFilename\" />" );
		viewFields.k( "<FieldRef Name=\"FileRef\" /><FieldRef Name=\"Created_x0020_Date\" />" );
		viewFields.k( "<FieldRef Name=\"Last_x0020_Modified\" /><FieldRef Name=\"Editor\" />" );
		viewFields.k( "<FieldRef Name=\"CheckoutUser\" /><FieldRef Name=\"owshiddenversion\" />" );
		viewFields.k( "<FieldRef Name=\"FSObjType\" /></ViewFields>" );
		g( "viewFields" , viewFields.a() );
		g( "rowLimit" , rowLimit.a() );
		queryOptions.j( "<QueryOptions>" );
		// Subfolder, PagingId and Scope are each added only when non-empty.
		if( subfolder.e() > 0 ) {
			queryOptions.k( "<Folder>" );
			queryOptions.k( subfolder.a() );
			queryOptions.k( "</Folder>" );
		}
		if( pagingId.e() > 0 ) {
			queryOptions.k( "<Paging ListItemCollectionPositionNext=\"Paged=TRUE&amp;p_ID=" );
			queryOptions.k( pagingId.a() );
			queryOptions.k( "\" />" );
		}
		if( scope.e() > 0 ) {
			queryOptions.k( "<ViewAttributes Scope=\"" );
			queryOptions.k( scope.a() );
			queryOptions.k( "\" />" );
		}
		queryOptions.k( "</QueryOptions>" );
		g( "queryOptions" , queryOptions.a() );
		g( "webID" , "" );
		v( abd.a() );
		path.j( resultPath.a() );
		path.k( "/listitems/rs:data/" );
		y( path.a() );
		ibr30dr position = new ibr30dr();
		// Cleared before parsing, so when there is no further page PagingId ends up empty.
		pagingId.b();
		position.j( o( "ListItemCollectionPositionNext" ) );
		// E.g. "Paged=TRUE&p_ID=42" gives "42"; if no '&' follows p_ID=, the rest of the string is
		// taken.
		if( position.e( "Paged=TRUE" ) > -1 ) {
			int start = position.e( "p_ID=" ) + 5;
			int end = position.b( "&" , start );
			position.a( start , end > 0 ? end : position.e() );
			pagingId.j( position.a() );
		}
		// Rows are picked by 1-based index in the path, hence index + 1.
		int count = an();
		int index;
		for( index = 0 ; index < count ; index++ ) {
			path.j( resultPath.a() );
			path.k( "/listitems/rs:data/[" );
			path.d( index + 1 );
			path.k( "]" );
			y( path.a() );
			rawEntry.j( a0() );
			ibr30dr fileName = new ibr30dr();
			ibr30dr fileRef = new ibr30dr();
			ibr30dr created = new ibr30dr();
			ibr30dr modified = new ibr30dr();
			ibr30dr editor = new ibr30dr();
			ibr30dr checkoutUser = new ibr30dr();
			ibr30dr version = new ibr30dr();
			ibr30dr objectType = new ibr30dr();
			GetField( "ows_LinkFilename" , fileName );
			// Falls back to ows_NameOrTitle when ows_LinkFilename is empty.
			if( fileName.e() == 0 ) GetField( "ows_NameOrTitle" , fileName );
			GetField( "ows_FileRef" , fileRef );
			GetField( "ows_Created_x0020_Date" , created );
			GetField( "ows_Last_x0020_Modified" , modified );
			GetField( "ows_Editor" , editor );
			GetField( "ows_CheckoutUser" , checkoutUser );
			GetField( "ows_owshiddenversion" , version );
			GetField( "ows_FSObjType" , objectType );
			// isFolder is set when k returns 0 for FSObjType against "1"; GetField has already
			// stripped the prefix, so "5;#1" yields "1".
			a( fileName.a() , fileRef.a() , created.a() , modified.a() , editor.a() , checkoutUser.a() , version.a() , k( objectType.a() , "1" ) == 0 );
			// rawEntry holds the row's raw text while the callback runs and is emptied after it.
			rawEntry.b();
		}
		c7();
	}
	
	/// <summary>
	/// Renames within the library using put_option=edit.
	/// </summary>
	public void c( string oldName , string newName ) {
		CheckLibrary();
		command.b();
		command.k( "method=move+document%3a5%2e0%2e2%2e6738&service_name=/&oldUrl=" );
		command.f( library.a() );
		command.k( "/" );
		command.f( oldName );
		command.k( "&newUrl=" );
		command.f( library.a() );
		command.k( "/" );
		command.f( newName );
		command.k( "&url_list=[]&rename_option=findbacklinks&put_option=edit" );
		requestBody.j( command.a() );
		PostVermeerRequest( requestBody , response );
		CheckResponse( response.a() );
	}
	
	/// <summary>
	/// Keeps only the text after the first ";#": "12;#Jane" gives "Jane", "12;#" gives "", and a
	/// value without ";#" is kept whole.
	/// </summary>
	private void GetField( string name , ibr30dr value ) {
		ibr30dr separator = new ibr30dr();
		value.j( o( name ) );
		separator.j( ";#" );
		int pos = value.e( separator.a() );
		if( pos >= 0 ) {
			if( pos + separator.e() == value.e() ) value.b();
			else  value.a( pos + separator.e() );
		}
	}
	
	private void ValidateFileNames( string localName , string remoteName ) {
		// An empty local name is accepted when field e is not null.
		if( localName.Length == 0 && ((ibr30ch)this).e == null ) throw new ibr30b6( 908 , "The local filename you provided is invalid." );
		if( remoteName.Length == 0 ) throw new ibr30b6( 908 , "The remote filename you provided is invalid." );
	}
	
	/// <summary>
	/// w() runs before the library check on every operation that calls this.
	/// </summary>
	private void CheckLibrary() {
		w();
		if( library.e() == 0 ) throw new ibr30b6( 904 , "No Library has been specified." );
	}
	
	public string b() {
		return library.a();
	}
	
	public void e( string value ) {
		library.j( value );
	}
	
	public void b( string documentName , string destinationFolder , string newName ) {
		MoveDocument( documentName , destinationFolder , newName , true );
	}
	
	/// <summary>
	/// Looks up the Document ID of the item whose LinkFilename equals fileName; documentId is
	/// cleared first, so an earlier ID never leaks into a failed lookup.
	/// </summary>
	public string b( string fileName ) {
		ibr30dr resultPath = new ibr30dr();
		ibr30dr query = new ibr30dr();
		ibr30dr metaInfo = new ibr30dr();
		ibr30dr line = new ibr30dr();
		documentId.j( "" );
		query.j( "<Query><Where><Eq><FieldRef Name='LinkFilename'/><Value Type='Text'>" );
		query.k( fileName );
		query.k( "</Value></Eq></Where></Query>" );
		y();
		d( "GetListItems" , resultPath );
		g( "listName" , library.a() );
		g( "query" , query.a() );
		v( abd.a() );
		resultPath.k( "/listitems/rs:data" );
		// Only when ItemCount is not "0" is the first row read.
		if( ((ibr30hn)this).i( o( "ItemCount" ) , "0" ) != 0 ) {
			resultPath.k( "/z:row" );
			y( resultPath.a() );
			metaInfo.j( o( "ows_MetaInfo" ) );
			if( metaInfo.e() > 0 ) {
				ibr30q tokenizer = new ibr30q();
				tokenizer.a( metaInfo.a() , "\r\n" );
				while( tokenizer.d() ) {
					line.j( tokenizer.c() );
					// The first matching line of ows_MetaInfo wins; its first 14 characters are
					// dropped and the rest is kept as the ID.
					if( line.c( "_dlc_DocId" ) ) {
						line.a( 14 );
						documentId.a( line );
						break;
					}
				}
			}
		}
		if( documentId.e() == 0 ) throw new ibr30b6( 909 , "Cannot retrieve the Document ID. Please make sure the Document ID Service has been properly configured." );
		return documentId.a();
	}
	
	/// <summary>
	/// Loads the file's version history into versions and raises one a(...) callback per version.
	/// </summary>
	public void f( string fileName ) {
		ibr30dr resultPath = new ibr30dr();
		ibr30dr fullName = new ibr30dr();
		ibr30dr path = new ibr30dr();
		versions.Clear();
		y();
		d( "GetVersions" , resultPath );
		fullName.a( library );
		// A slash is added unless library already ends with one as reported by i, e.g. "Docs" and
		// "a.txt" give "Docs/a.txt".
		if( !fullName.i( "/" ) ) fullName.k( "/" );
		fullName.f( fileName );
		g( "fileName" , fullName.a() );
		v( base.abm.a() );
		resultPath.k( "/results" );
		y( resultPath.a() );
		// Only the first an() - 3 children of results are read as versions.
		int count = an() - 3;
		int index;
		for( index = 0 ; index < count ; index++ ) {
			ibr30dx version = new ibr30dx();
			path.j( resultPath.a() );
			path.k( "/result[" );
			path.d( index + 1 );
			path.k( "]" );
			y( path.a() );
			version.d( o( "version" ) );
			version.e( o( "url" ) );
			version.b( o( "createdBy" ) );
			version.c( o( "comments" ) );
			version.a( o( "created" ) );
			version.a( av( o( "size" ) ) );
			versions.Add( version );
			a( version.e() , version.d() , version.a() , version.f() , version.b() , version.g() );
		}
		c7();
	}
	
	public void a( string documentName , string destinationFolder , string newName ) {
		MoveDocument( documentName , destinationFolder , newName , false );
	}
	
	/// <summary>
	/// Both names must be non-empty (error 908). E.g. library "Docs", document "a.txt", no folder,
	/// new name "b.txt" gives oldUrl "Docs/a.txt" and newUrl "Docs/b.txt". The copy flag becomes
	/// docopy.
	/// </summary>
	private void MoveDocument( string documentName , string destinationFolder , string newName , bool copy ) {
		CheckLibrary();
		ibr30dr oldUrl = new ibr30dr();
		ibr30dr newUrl = new ibr30dr();
		oldUrl.j( documentName );
		newUrl.j( newName );
		if( oldUrl.e() == 0 ) throw new ibr30b6( 908 , "The document name you provided is invalid." );
		if( newUrl.e() == 0 ) throw new ibr30b6( 908 , "The new document name you provided is invalid." );
		oldUrl.j( library.a() );
		oldUrl.k( "/" );
		oldUrl.f( documentName );
		// A destination folder replaces the library as the new URL's base.
		if( destinationFolder == null || destinationFolder.Length == 0 ) newUrl.j( library.a() );
		else  newUrl.j( destinationFolder );
		newUrl.k( "/" );
		newUrl.f( newName );
		command.j( "method=move+document%3a5%2e0%2e2%2e6738&service_name=&oldUrl=" );
		command.k( oldUrl.a() );
		command.k( "&newUrl=" );
		command.k( newUrl.a() );
		command.k( "&url_list=[]&rename_option=findbacklinks&docopy=" );
		command.k( copy ? "true" : "false" );
		command.k( "\n" );
		requestBody.j( command.a() );
		PostVermeerRequest( requestBody , response );
		CheckResponse( response.a() );
	}
	
	/// <summary>
	/// For each known setting name, a true setting.b() returns the current value; otherwise the
	/// value from f() is stored and gs is returned. Unknown names go to the base.
	/// </summary>
	protected internal override string c5( ibr30gh setting ) {
		if( setting.a( "RowLimit" ) == true ) {
			if( setting.b() == true ) return rowLimit.a();
			rowLimit.j( setting.f() );
		}
		else if( setting.a( "RawEntry" ) == true ) {
			if( setting.b() == true ) return rawEntry.a();
			rawEntry.j( setting.f() );
		}
		else if( setting.a( "Subfolder" ) == true ) {
			if( setting.b() == true ) return subfolder.a();
			subfolder.j( setting.f() );
		}
		else if( setting.a( "DocMetaInfo" ) == true ) {
			if( setting.b() == true ) return docMetaInfo.a();
			docMetaInfo.j( setting.f() );
		}
		else if( setting.a( "DocComment" ) == true ) {
			if( setting.b() == true ) return docComment.a();
			docComment.j( setting.f() );
		}
		else if( setting.a( "PagingId" ) == true ) {
			if( setting.b() == true ) return pagingId.a();
			pagingId.j( setting.f() );
		}
		else if( setting.a( "Scope" ) == true ) {
			if( setting.b() == true ) return scope.a();
			scope.j( setting.f() );
		}
		else return base.c5( setting );
		return ibr30hn.gs;
	}
	
	/// <summary>
	/// Each event override calls the base first, then the owner's matching method.
	/// </summary>
	public override void c6( int code , string text ) {
		base.c6( code , text );
		if( owner != null ) owner.c( code , text );
	}
	
	public override void c7( int code , string text ) {
		base.c7( code , text );
		if( owner != null ) owner.d( code , text );
	}
	
	public void a( string fileName , string fileRef , string created , string modified , string editor , string checkoutUser , string version , bool isFolder ) {
		if( owner != null ) owner.a( fileName , fileRef , created , modified , editor , checkoutUser , version , isFolder );
	}
	
	public override void c8( int code ) {
		base.c8( code );
		if( owner != null ) owner.a( code );
	}
	
	public override void c9( int code , string text ) {
		base.c9( code , text );
		if( owner != null ) owner.e( code , text );
	}
	
	public override void da( int code ) {
		base.da( code );
		if( owner != null ) owner.b( code );
	}
	
	public override void db( int connection , long position , byte[] data ) {
		// The percent passed on is computed by nr[connection].a(position).
		dc( connection , position , nr[connection].a( position ) , data );
	}
	
	public override void dc( int connection , long position , int percent , byte[] data ) {
		base.dc( connection , position , percent , data );
		if( owner != null ) owner.a( connection , position , percent , data );
	}
	
	public override void dd( string text ) {
		base.dd( text );
		if( owner != null ) owner.dd( text );
	}
	
	public override void de( byte[] certificate , string subject , string issuer , string status , bool[] accept ) {
		base.de( certificate , subject , issuer , status , accept );
		// The same accept array is handed to the base and then to the owner.
		if( owner != null ) owner.de( certificate , subject , issuer , status , accept );
	}
	
	public void a( string value1 , string value2 , string value3 , long size , string value4 , string value5 ) {
		if( owner != null ) owner.a( value1 , value2 , value3 , size , value4 , value5 );
	}
}
}
