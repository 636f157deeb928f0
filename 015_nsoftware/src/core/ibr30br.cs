/*
 * Wraps the list calls GetListItems, UpdateListItems, AddAttachment, DeleteAttachment and
 * GetAttachmentCollection. Each public operation first runs y() and CheckListName(), then passes
 * the call name to d, each parameter name and value to g, and finally calls v, after which the
 * response is walked by 1-based child paths. Listed rows are kept in items as ibr30b7 entries,
 * with their field names gathered in columns. Each row, each attachment entry and each status code
 * is also reported to an ibr30eg owner. The options RowLimit, RawEntry, Subfolder, Scope and
 * ReturnItems are read and written through c5.
 */
namespace nsoftware.core {
    using System;
    using nsoftware.core.j2cs;

    internal class ibr30br : ibr30a9 {
        /// <summary>
        /// When true, UpdateListItems replaces items with the rows returned in its Results instead
        /// of keeping the sent entries; it is set through the ReturnItems option.
        /// </summary>
        private bool returnItems;
        private nsoftware.core.j2cs.ibr30b items = new j2cs.ibr30b();
        private ibr30eg events = null;
        private ibr30dr listName = new ibr30dr();
        private ibr30dr query = new ibr30dr();
        /// <summary>
        /// nextPageId and pagingToken are refilled from ListItemCollectionPositionNext after each
        /// listing; nextPageId can also be set through e(String).
        /// </summary>
        private ibr30dr nextPageId = new ibr30dr();
        private ibr30dr scope = new ibr30dr();
        /// <summary>
        /// rawEntry holds the value of a0() for one row only while that row's event runs; the
        /// RawEntry option reads it.
        /// </summary>
        private ibr30dr rawEntry = new ibr30dr();
        private ibr30dr rowLimit = new ibr30dr();
        private ibr30dr subfolder = new ibr30dr();
        private ibr30dr pagingToken = new ibr30dr();
        private ibr30e8 localFile = new ibr30e8();
        private nsoftware.core.j2cs.ibr30b columns = new j2cs.ibr30b();
        private nsoftware.core.j2cs.ibr30b resultProperties = new j2cs.ibr30b();
        private ibr30dr status = new ibr30dr();
        private ibr30dr statusReason = new ibr30dr();
        /// <summary>
        /// elidedList tells, after a listing, whether a further page exists; showEncodings and
        /// version are only stored and returned here.
        /// </summary>
        private bool showEncodings, elidedList;
        private int version;

        public ibr30br(Object owner, Object config) : base(owner, config) {
            // Events reach the owner only when it is an ibr30eg; otherwise every event call below
            // is skipped, and an ibr30b6 from the reset is swallowed so construction does not fail
            // on it.
            if(owner is ibr30eg) events = (ibr30eg) owner;
            try { e(); } catch(ibr30b6) {}
        }

        public String p() { return localFile.a(); }
        public void h(String value) { localFile.a(value); }
        /// <summary>
        /// Resets request settings and results, then the base state; pagingToken, showEncodings and
        /// version are not touched, so they keep their values across a reset.
        /// </summary>
        public void e() {
            localFile.a("");
            listName.j("");
            query.j("");
            nextPageId.j("");
            scope.j("");
            rawEntry.j("");
            rowLimit.j("");
            subfolder.j("");
            returnItems = false;
            elidedList = false;
            status.b();
            statusReason.b();

            items.Clear();
            columns.Clear();
            resultProperties.Clear();
            base.e();
        }

        /// <summary>
        /// Sends AddAttachment for itemId, naming the attachment by the part of fileName after the
        /// slash found by attName.a('/'), so docs/a.txt is sent as a.txt and a name without a slash
        /// is sent whole.
        /// </summary>
        public void b(String itemId, String fileName) {
            ibr30dr response = new ibr30dr();
            ibr30dr attName = new ibr30dr();
            ibr30dr attBase64 = new ibr30dr();

            y();
            CheckListName();
            ibr30g file = new ibr30g(fileName);

            t(fileName);
            attBase64.a(abc.c(), abc.e() );
            attName.j( fileName );
            if (attName.a('/') >= 0)
                attName.a( attName.a('/') + 1);
            d("AddAttachment", response);
            g("listName", listName.a());
            g("listItemID", itemId);
            g("fileName", attName.a());
            g("attachment", attBase64.a());
            v(abd.a());
        }

        /// <summary>
        /// Sends every entry of items as New methods in one batch; f() and h() do the same with
        /// Delete and Update.
        /// </summary>
        public void b() { y(); CheckListName(); UpdateListItems("New"); }

        /// <summary>
        /// Sends DeleteAttachment for itemId with url passed through unchanged.
        /// </summary>
        public void a(String itemId, String url) {
            ibr30dr response = new ibr30dr();
            y();
            CheckListName();
            d("DeleteAttachment", response);
            g("listName", listName.a());
            g("listItemID", itemId);
            g("url", url);
            v(abd.a());
        }

        public void f() { y(); CheckListName(); UpdateListItems("Delete"); }

        /// <summary>
        /// Sends GetAttachmentCollection for itemId and passes each child of the Attachments
        /// element, in order, to c, which hands it to the owner's event.
        /// </summary>
        public void d(String itemId) {
            ibr30dr response = new ibr30dr();
            ibr30dr path = new ibr30dr();
            int count, index;

            y();
            CheckListName();
            d("GetAttachmentCollection", response);
            g("listName", listName.a());
            g("listItemID", itemId);
            v(abd.a());

            path.j( response.a() );
            path.k("/Attachments");
            y( path.a() );
            // The count is taken once while the Attachments path is the one set; child paths are
            // 1-based, so index 0 addresses /Attachments/[1].
            for( count = an(), index = 0; index < count; index++ ) {
                ibr30dr itemPath = new ibr30dr();
                itemPath.j( path.a() );
                itemPath.k("/[");
                itemPath.d(index+1);
                itemPath.k("]");
                y( itemPath.a() );
                c( ah() );
            }

            c7();
        }

        /// <summary>
        /// Lists the items of listName; items, columns and resultProperties are cleared first, so a
        /// call that fails leaves them empty rather than stale.
        /// </summary>
        public void g() {
            ibr30dr response = new ibr30dr();
            ibr30dr path = new ibr30dr();
            ibr30dr viewFields = new ibr30dr();

            y();
            CheckListName();

            items.Clear();
            columns.Clear();
            resultProperties.Clear();

            d("GetListItems", response);
            g("listName", listName.a());
            g("viewName", "");
            g("query", query.a());
            // ViewFields gets one FieldRef for each token that fieldList yields from abb.a() with
            // the ',' separator.
            viewFields.k("<ViewFields>");
            ibr30q fieldList = new ibr30q();
            fieldList.a(abb.a(), ",");
            while(fieldList.d()) {
                viewFields.k("<FieldRef Name=\"");
                viewFields.k(fieldList.c());
                viewFields.k("\" />");
            }
            viewFields.k("</ViewFields>");
            g("viewFields", viewFields.a());
            g("rowLimit", rowLimit.a());

            ibr30dr qo = new ibr30dr();
            qo.j("<QueryOptions>");
            // Each QueryOptions child is written only when its setting is non-empty; with none set
            // the element stays as an empty QueryOptions pair.
            if(subfolder.e() > 0) {
                qo.k("<Folder>");
                qo.k(subfolder.a());
                qo.k("</Folder>");
            }
            // The Paging element is keyed on nextPageId but carries pagingToken, which only a
            // previous listing's response sets, so fetching a next page needs an earlier g() call.
            if(nextPageId.e() > 0) {
                qo.k("<Paging ListItemCollectionPositionNext=\"");
                qo.k(pagingToken.a());
                qo.k("\" />");
            }
            if(scope.e() > 0) {
                qo.k("<ViewAttributes Scope=\"");
                qo.k(scope.a());
                qo.k("\" />");
            }
            qo.k("</QueryOptions>");

            g( "queryOptions", qo.a() );
            g("webID", "");
            v(abd.a());

            path.j( response.a() );
            path.k("/listitems/rs:data/");
            y( path.a() );
            ibr30dr nextPage = new ibr30dr();
            // Paging state is cleared before the new position is read, so the last page leaves
            // nextPageId empty and elidedList false.
            nextPageId.b();
            pagingToken.b();
            nextPage.j( o("ListItemCollectionPositionNext") );
            if(nextPage.e( "Paged=TRUE" ) > -1) {
                // For a position such as Paged=TRUE&p_ID=42&View=x, from lands just after p_ID=
                // and to at the next &, so 42 becomes nextPageId; with no & after it, the text
                // runs to the end.
                int from = nextPage.e("p_ID=") + 5;
                int to = nextPage.b("&", from);
                // pagingToken receives nextPage before it is cut down to the ID, for the next
                // request's Paging element.
                pagingToken.g( nextPage.a() );

                nextPage.a(from, (to > 0) ? to : nextPage.e());
                nextPageId.j( nextPage.a() );
            }            
            elidedList = nextPageId.e() > 0;

            // Rows are addressed 1-based under rs:data; each row adds one ibr30b7 to items, and
            // every field's name also goes to AddColumn.
            int itemCount = an();
            for(int index = 0; index < itemCount; index++ ) {
                path.j( response.a() );
                path.k("/listitems/rs:data/[");
                path.d( index+1 );
                path.k("]");
                y( path.a() );

                ibr30b7 item = new ibr30b7();
                items.Add(item);

                item = (nsoftware.core.ibr30b7) items.c();
                for(int field = 0; field < aw(); field++) {
                    item.c();
                    item.b( h(field) );
                    item.c( i(field) );
                    AddColumn( h(field) );
                }

                // rawEntry is set just before the row event and reset right after it, so the
                // RawEntry option reflects this row only inside the handler.
                rawEntry.j( a0() );
                // The event gets the 0-based row index with the row's ows_ID, ows_Title and
                // ows_Created values.
                a(index, o("ows_ID"), o("ows_Title"), o("ows_Created"));
            
                rawEntry.b();
            }
            

            c7();
        }

        /// <summary>
        /// Returns the value of the first field of item index whose name compares equal to name
        /// (the comparison gives 0), or an empty string when none does; unlike AddColumn this uses
        /// ibr30hn's comparison, not ==.
        /// </summary>
        public String a(int index, String name) {
            nsoftware.core.ibr30b7 item = ( nsoftware.core.ibr30b7) items.d(index);
            for(int field = 0; field < item.d(); field++) {
                item.b(field);

                if(((ibr30hn)this).i(item.a(), name) == 0) return item.b();
            }

            return "";
        }

        public void h() { y(); CheckListName(); UpdateListItems("Update"); }

        /// <summary>
        /// Both names are checked before anything is sent: a local file name or a non-null
        /// ((ibr30ch)this).i, and a remoteFile that is non-empty and not null, as its Length is
        /// read.
        /// </summary>
        public void b(String remoteFile) {
            if(localFile.b() == 0 && ((ibr30ch)this).i == null) throw new ibr30b6(908, "The local filename you provided is invalid.");
            if(remoteFile.Length == 0) throw new ibr30b6(908, "The remote filename you provided is invalid.");
            a3();
            m(1);
            
            p( v() );
            w( z() );

            // The local file name is passed to base.h only when ((ibr30ch)this).i is null.
            if(((ibr30ch)this).i == null) base.h( p() );

            q(remoteFile);
            n(1);
        }

        // The columns of the items listed: each field name once, in the order first met.
        private void AddColumn(String name) {
            // String == is ordinal and case-sensitive, so Title and title become two columns; the
            // scan is linear in the column count.
            for(int index = 0; index < columns.a(); index++)
                if(((ibr30f2) columns.d(index)).b() == name) return;
            ibr30f2 column = new ibr30f2();
            column.a(name);
            columns.Add(column);
        }

        // Chooses one listed item; its fields are the result properties.
        public void e1(int index) {
            // Only names are copied: each new ibr30f2 gets a field's name with its sort direction
            // left at 0.
            if(index < 0 || index >= items.a()) throw new ibr30b6(912, "The index is out of range.");
            ibr30b7 item = (nsoftware.core.ibr30b7) items.d(index);
            resultProperties.Clear();
            for(int field = 0; field < item.d(); field++) {
                item.b(field);
                ibr30f2 property = new ibr30f2();
                property.a( item.a() );
                resultProperties.Add(property);
            }
        }

        /// <summary>
        /// Error 903 stops every list and attachment call before its request is built when listName
        /// is empty.
        /// </summary>
        private void CheckListName() {
            if(listName.e() == 0) throw new ibr30b6(903, "No ListName has been specified.");
        }

        /// <summary>
        /// Builds one Batch with OnError="Continue" holding a Method per entry of items, in items
        /// order, sends it as updates and, with returnItems set, replaces items with the returned
        /// rows; empty items give a batch with no Method elements.
        /// </summary>
        private void UpdateListItems(String method) {
            ibr30dr batch = new ibr30dr();
            ibr30dr rawName = new ibr30dr();
            ibr30dr encodedName = new ibr30dr();
            ibr30dr response = new ibr30dr();
            ibr30dr path = new ibr30dr();
            int index, field, count;

            batch.j("<Batch OnError=\"Continue\">");
            for(index = 0; index < items.a(); index++) {
                batch.k("<Method ID=\"");
                batch.d( index );
                batch.k("");
                batch.k( method );
                batch.k("\">");
                ibr30b7 item = (nsoftware.core.ibr30b7) items.d( index );

                for(field = 0; field < item.d(); field++) {
                    item.b(field);

                    // A field for which aw of f() gives 0 is written as a Field element, its name
                    // passed through b(rawName, encodedName) and its value as stored; otherwise
                    // f() goes into the batch as it stands, in place of a Field element.
                    if(aw( item.f()) == 0) {
                        rawName.j( item.a() );
                        b(rawName, encodedName);
                        batch.k("<Field Name=\"");
                        batch.k( encodedName.a() );
                        batch.k("\">");
                        batch.k( item.b() );
                        batch.k("</Field>");
                    }
                    else {
                        batch.k( item.f() );
                    }
                }

                batch.k("</Method>");
            }
            batch.k("</Batch>");

            d("UpdateListItems", response);
            g("listName", listName.a());
            g("updates", batch.a());
            v( abd.a() );
            f("UpdateListItems", "");

            if(returnItems) {
                path.j( response.a() );
                path.k("/Results/");
                y( path.a() );

                // The sent items are dropped before the results are read, and only Results entries
                // with a z:row child become items, so the event index is the Results position and
                // runs ahead of the items position once an entry lacks a row.
                items.Clear();
                count = an();
                for(index = 0; index < count; index++) {
                    path.j( response.a() );
                    path.k("/Results/[");
                    path.d(index+1);
                    path.k("]/z:row");

                    if(z( path.a() )) {
                        y( path.a() );
                        ibr30b7 item = new ibr30b7();
                        items.Add(item);

                        item = (nsoftware.core.ibr30b7) items.c();
                        for(field = 0; field < aw(); field++) {
                            item.c();
                            item.b( h(field) );
                            item.c( i(field) );
                        }

                        rawEntry.j( a0() );
                        a(index, o("ows_ID"), o("ows_Title"), o("ows_Created"));
            
                        rawEntry.b();
                    }
                }
            }

            c7();
        }

        public nsoftware.core.j2cs.ibr30b c() { return items; }
        public String d() { return listName.a(); }
        public nsoftware.core.j2cs.ibr30b i4() { return columns; }
        public nsoftware.core.j2cs.ibr30b p0() { return resultProperties; }
        public String k0() { return status.a(); }
        public String x0() { return statusReason.a(); }
        public bool a5() { return elidedList; }
        public bool e0() { return showEncodings; }
        public void c0(bool value) { showEncodings = value; }
        public int j0() { return version; }
        public void g0(int value) { version = value; }
        public String j() { return nextPageId.a(); }
        public String i() { return query.a(); }
        public void f(String value) { listName.j(value); }
        public void e(String value) { nextPageId.j(value); }
        public void g(String value) { query.j(value); }

        /// <summary>
        /// Forwards one attachment entry to the owner and does nothing without an ibr30eg owner.
        /// </summary>
        public void c(String value) {
            if(events != null) events.a(value);
        }

        public void a(int index, String id, String title, String created) {
            if(events != null) events.a(index, id, title, created);
        }

        /// <summary>
        /// Runs the base handling, keeps the code as decimal text (5 becomes "5") and the
        /// description for k0() and x0(), then tells the owner.
        /// </summary>
        public override void c9(int code, String description) {
            base.c9(code, description);
            status.j("" + code);
            statusReason.j(description);

            if(events != null) events.f(code, description);
        }

        /// <summary>
        /// Each branch is keyed by one literal option name: when option.b() holds, the current
        /// value is returned; otherwise option.f(), or option.h() for ReturnItems, is stored and
        /// ibr30hn.gs is returned. Other names go to the base class.
        /// </summary>
        protected internal override String c5(ibr30gh option) {
            if(option.a("RowLimit")) {
                if(option.b()) return rowLimit.a();
                rowLimit.j( option.f() );
            }
            else if(option.a( "RawEntry" )) {
                if(option.b()) return rawEntry.a();
                rawEntry.j( option.f() );
            }
            else if(option.a("Subfolder")) {
                if(option.b()) return subfolder.a();
                subfolder.j( option.f() );
            }
            else if(option.a("Scope")) {
                if(option.b()) return scope.a();
                scope.j( option.f() );
            }
            else if(option.a("ReturnItems")) {
                if(option.b()) return "" + returnItems;
                returnItems = option.h();
            }
            else return base.c5(option);
            
            return ibr30hn.gs;
        }
}
}
