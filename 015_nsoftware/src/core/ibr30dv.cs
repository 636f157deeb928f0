/*
 * Runs remote list, column and content-type operations and reports their results to an owner
 * object. Each public method starts with y(), names the operation through d(...) with a fresh
 * responsePath, adds named parameters with g, and sends the request with v. Query methods then
 * walk the response using 1-based paths built under responsePath. Results go to the owner one
 * entry at a time through the a and d forwarding methods, which do nothing when no ibr30bd owner
 * was given. The columns list is shared state: four queries refill it from responses, and the
 * create and update methods turn it into Fields XML through BuildFieldsXml.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
	using System;
	internal class ibr30dv : ibr30a9
	{
		/// <summary>
		/// When false, the GetListCollection queries skip entries whose Hidden value fails
		/// hidden.m("false"); set through the IncludeHidden property in c5 and cleared by Reset.
		/// </summary>
		private bool includeHidden;
		/// <summary>
		/// Raw text of the entry being reported: set from a0() before each content-type or list
		/// callback and reset with b() right after, so reading RawEntry inside a callback yields
		/// that entry.
		/// </summary>
		private ibr30dr rawEntry = new ibr30dr();
		/// <summary>
		/// Shared between the queries that fill it and BuildFieldsXml that serializes it; i() hands
		/// out this same list, so callers can add or edit columns before an update.
		/// </summary>
		private ibr30b columns = new ibr30b();
		/// <summary>
		/// Receives every result callback; stays null when the first constructor argument is not an
		/// ibr30bd, and then results are dropped.
		/// </summary>
		private ibr30bd owner = null;
		/// <summary>
		/// An ibr30b6 thrown by Reset is caught and ignored here, so that exception type never
		/// stops construction.
		/// </summary>
		public ibr30dv(object A_0, object A_1) : base(A_0, A_1)
		{
			if (A_0 is ibr30bd)
			{
				owner = (ibr30bd)A_0;
			}
			try
			{
				this.Reset();
			}
			catch (ibr30b6)
			{
			}
		}
		/// <summary>
		/// Calls the base e() before clearing this class's own state; the return value is always 0.
		/// </summary>
		private int Reset()
		{
			e();
			includeHidden = false;
			rawEntry.j("");
			columns.Clear();
			return 0;
		}
		public string b(string displayName, string parentType)
		{
			// Only columns in New mode are sent, as newFields, and contentTypeProperties is sent
			// empty; the result is read with ah() after y is given the response path.
			string result = "";
			ibr30dr responsePath = new ibr30dr();
			ibr30dr fields = new ibr30dr();
			y();
			d("CreateContentType", responsePath);
			g("displayName", displayName);
			g("parentType", parentType);
			BuildFieldsXml("New", fields);
			g("newFields", fields.a());
			g("contentTypeProperties", "");
			v(abe.a());
			y(responsePath.a());
			result = ah();
			return result;
		}
		public void e(string contentTypeId, string listName)
		{
			ibr30dr responsePath = new ibr30dr();
			y();
			d("ApplyContentTypeToList", responsePath);
			g("webUrl", abl.a());
			g("contentTypeId", contentTypeId);
			g("listName", listName);
			v(abd.a());
		}
		/// <summary>
		/// template.d turns templateId into text, which is sent as templateID; the two AddList
		/// overloads differ only in the description parameter.
		/// </summary>
		public void a(string listName, int templateId)
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr template = new ibr30dr();
			y();
			template.d(templateId);
			d("AddList", responsePath);
			g("listName", listName);
			g("templateID", template.a());
			v(abd.a());
		}
		public void a(string listName, string description, int templateId)
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr template = new ibr30dr();
			y();
			template.d(templateId);
			d("AddList", responsePath);
			g("listName", listName);
			g("description", description);
			g("templateID", template.a());
			v(abd.a());
		}
		/// <summary>
		/// Without a list name this goes through abe.a(), while the overload taking listName uses
		/// abd.a(); throughout the class, list operations plus GetListCollection use abd.a() and
		/// the others use abe.a().
		/// </summary>
		public void a(string contentTypeId)
		{
			ibr30dr responsePath = new ibr30dr();
			y();
			d("DeleteContentType", responsePath);
			g("contentTypeId", contentTypeId);
			v(abe.a());
		}
		public void a(string contentTypeId, string listName)
		{
			ibr30dr responsePath = new ibr30dr();
			y();
			d("DeleteContentType", responsePath);
			g("listName", listName);
			g("contentTypeId", contentTypeId);
			v(abd.a());
		}
		public void f(string listName)
		{
			ibr30dr responsePath = new ibr30dr();
			y();
			d("DeleteList", responsePath);
			g("listName", listName);
			v(abd.a());
		}
		/// <summary>
		/// Reports the content type's five header values first, then rebuilds columns from its
		/// Fields children. For index 0 the path is responsePath + "/ContentType/Fields/[1]",
		/// because response paths count from 1. Each column also keeps its own raw text through
		/// a0().
		/// </summary>
		public void g(string contentTypeId)
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr path = new ibr30dr();
			y();
			d("GetContentType", responsePath);
			g("contentTypeId", contentTypeId);
			v(abe.a());
			path.j(responsePath.a());
			path.k("/ContentType");
			y(path.a());
			a(o("ID"), o("Name"), o("Group"), o("Description"), o("Version"));
			y("Fields");
			// Every column loaded earlier or added through i() is discarded here, after the
			// response has arrived.
			columns.Clear();
			for (int count = an(), index = 0; index < count; index++)
			{
				ibr30bz column = new ibr30bz();
				path.j(responsePath.a());
				path.k("/ContentType/Fields/[");
				path.d(index + 1);
				path.k("]");
				y(path.a());
				column.d(o("ColName"));
				column.g(o("Type"));
				column.e(o("Name"));
				column.a(o("DisplayName"));
				// e and a are overloaded on ibr30bz: the string forms take the name and display
				// name, the bool forms take Required and FromBaseType.
				column.e(s("Required"));
				column.a(s("FromBaseType"));
				column.b(s("ReadOnly"));
				column.d(s("Hidden"));
				column.f(a0());
				columns.Add((object)column);
				a(column.a(), column.l(), column.c(), column.n(), column.e());
			}
			c7();
		}
		/// <summary>
		/// Same walk as GetContentType but scoped to a list; its per-column callback passes the
		/// ColName value as the last argument, where GetContentType passes column.e().
		/// </summary>
		public void c(string listName, string contentTypeId)
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr path = new ibr30dr();
			y();
			d("GetListContentType", responsePath);
			g("listName", listName);
			g("contentTypeId", contentTypeId);
			v(abd.a());
			path.j(responsePath.a());
			path.k("/ContentType");
			y(path.a());
			a(o("ID"), o("Name"), o("Group"), o("Description"), o("Version"));
			y("Fields");
			columns.Clear();
			for (int count = an(), index = 0; index < count; index++)
			{
				ibr30bz column = new ibr30bz();
				path.j(responsePath.a());
				path.k("/ContentType/Fields/[");
				path.d(index + 1);
				path.k("]");
				y(path.a());
				column.d(o("ColName"));
				column.g(o("Type"));
				column.e(o("Name"));
				column.a(o("DisplayName"));
				column.e(s("Required"));
				column.a(s("FromBaseType"));
				column.b(s("ReadOnly"));
				column.d(s("Hidden"));
				column.f(a0());
				columns.Add((object)column);
				a(column.a(), column.l(), column.c(), column.n(), o("ColName"));
			}
			c7();
		}
		/// <summary>
		/// Reads the list's Fields without reporting a header; unlike the content-type queries,
		/// each column also gets column.b(2).
		/// </summary>
		public void b(string listName)
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr path = new ibr30dr();
			y();
			d("GetList", responsePath);
			g("listName", listName);
			v(abd.a());
			path.j(responsePath.a());
			path.k("/List/Fields");
			y(path.a());
			columns.Clear();
			for (int count = an(), index = 0; index < count; index++)
			{
				ibr30bz column = new ibr30bz();
				path.j(responsePath.a());
				path.k("/List/Fields/[");
				path.d(index + 1);
				path.k("]");
				y(path.a());
				column.d(o("ColName"));
				column.g(o("Type"));
				column.e(o("Name"));
				column.a(o("DisplayName"));
				column.e(s("Required"));
				column.a(s("FromBaseType"));
				column.b(s("ReadOnly"));
				column.d(s("Hidden"));
				column.b(2);
				column.f(a0());
				columns.Add((object)column);
				a(column.a(), column.l(), column.c(), column.n(), column.e());
			}
			c7();
		}
		/// <summary>
		/// Same column walk over the top-level Fields through abe.a(), and each column also gets
		/// column.b(2).
		/// </summary>
		public void f()
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr path = new ibr30dr();
			y();
			d("GetColumns", responsePath);
			v(abe.a());
			path.j(responsePath.a());
			path.k("/Fields");
			y(path.a());
			columns.Clear();
			for (int count = an(), index = 0; index < count; index++)
			{
				ibr30bz column = new ibr30bz();
				path.j(responsePath.a());
				path.k("/Fields/[");
				path.d(index + 1);
				path.k("]");
				y(path.a());
				column.d(o("ColName"));
				column.g(o("Type"));
				column.e(o("Name"));
				column.a(o("DisplayName"));
				column.e(s("Required"));
				column.a(s("FromBaseType"));
				column.b(s("ReadOnly"));
				column.d(s("Hidden"));
				column.b(2);
				column.f(a0());
				columns.Add((object)column);
				a(column.a(), column.l(), column.c(), column.n(), column.e());
			}
			c7();
		}
		/// <summary>
		/// Reports five values per ContentType child without touching columns; for example, the
		/// second entry is read from responsePath + "/ContentTypes/ContentType[2]".
		/// </summary>
		public void c()
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr path = new ibr30dr();
			y();
			d("GetContentTypes", responsePath);
			v(abe.a());
			path.j(responsePath.a());
			path.k("/ContentTypes");
			y(path.a());
			for (int count = an(), index = 0; index < count; index++)
			{
				path.j(responsePath.a());
				path.k("/ContentTypes/ContentType[");
				path.d(index + 1);
				path.k("]");
				y(path.a());
				rawEntry.j(a0());
				a(o("ID"), o("Name"), o("Group"), o("Description"), o("Version"));
				rawEntry.b();
			}
			c7();
		}
		/// <summary>
		/// List-scoped form of c(); contentTypeId is sent empty.
		/// </summary>
		public void d(string listName)
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr path = new ibr30dr();
			y();
			d("GetListContentTypes", responsePath);
			g("listName", listName);
			g("contentTypeId", "");
			v(abd.a());
			path.j(responsePath.a());
			path.k("/ContentTypes");
			y(path.a());
			for (int count = an(), index = 0; index < count; index++)
			{
				path.j(responsePath.a());
				path.k("/ContentTypes/ContentType[");
				path.d(index + 1);
				path.k("]");
				y(path.a());
				rawEntry.j(a0());
				a(o("ID"), o("Name"), o("Group"), o("Description"), o("Version"));
				rawEntry.b();
			}
			c7();
		}
		/// <summary>
		/// Reports Title, Description, Created, Modified and an integer ItemCount for each list
		/// that passes the filter below.
		/// </summary>
		public void b()
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr path = new ibr30dr();
			ibr30dr baseType = new ibr30dr();
			ibr30dr hidden = new ibr30dr();
			y();
			d("GetListCollection", responsePath);
			v(abd.a());
			path.j(responsePath.a());
			path.k("/Lists");
			y(path.a());
			int count = an();
			for (int index = 0; index < count; index++)
			{
				path.j(responsePath.a());
				path.k("/Lists/[");
				path.d(index + 1);
				path.k("]");
				y(path.a());
				baseType.j(o("BaseType"));
				hidden.j(o("Hidden"));
				// An entry is kept only if baseType.d("1") holds and, unless includeHidden is
				// true, hidden.m("false") holds as well; with includeHidden true only the BaseType
				// test applies.
				bool skip = !baseType.d("1") || !includeHidden && !hidden.m("false");
				if (!skip)
				{
					rawEntry.j(a0());
					a(o("Title"), o("Description"), o("Created"), o("Modified"), r("ItemCount"));
					rawEntry.b();
				}
			}
			c7();
		}
		/// <summary>
		/// Same request as b() but with no BaseType test; it reports nine values, with
		/// ServerTemplate, BaseType and ItemCount read as integers.
		/// </summary>
		public void h()
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr path = new ibr30dr();
			ibr30dr hidden = new ibr30dr();
			y();
			d("GetListCollection", responsePath);
			v(abd.a());
			path.j(responsePath.a());
			path.k("/Lists");
			y(path.a());
			int count = an();
			for (int index = 0; index < count; index++)
			{
				path.j(responsePath.a());
				path.k("/Lists/[");
				path.d(index + 1);
				path.k("]");
				y(path.a());
				hidden.j(o("Hidden"));
				bool skip = !includeHidden && !hidden.m("false");
				if (!skip)
				{
					rawEntry.j(a0());
					a(o("ID"), r("ServerTemplate"), r("BaseType"), o("Title"), o("Description"), o("Created"), o("Modified"), r("ItemCount"), o("DefaultViewUrl"));
					rawEntry.b();
				}
			}
			c7();
		}
		/// <summary>
		/// Each web's Title and Url go to the owner through d(title, url).
		/// </summary>
		public void d()
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr path = new ibr30dr();
			y();
			d("GetWebCollection", responsePath);
			v(abe.a());
			path.j(responsePath.a());
			path.k("/Webs");
			y(path.a());
			for (int count = an(), index = 0; index < count; index++)
			{
				path.j(responsePath.a());
				path.k("/Webs/[");
				path.d(index + 1);
				path.k("]");
				y(path.a());
				d(o("Title"), o("Url"));
			}
			c7();
		}
		/// <summary>
		/// Reports Name, DisplayName, Type and Description through the four-string callback.
		/// </summary>
		public void g()
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr path = new ibr30dr();
			y();
			d("GetListTemplates", responsePath);
			v(abe.a());
			path.j(responsePath.a());
			path.k("/ListTemplates");
			y(path.a());
			for (int count = an(), index = 0; index < count; index++)
			{
				path.j(responsePath.a());
				path.k("/ListTemplates/[");
				path.d(index + 1);
				path.k("]");
				y(path.a());
				a(o("Name"), o("DisplayName"), o("Type"), o("Description"));
			}
			c7();
		}
		/// <summary>
		/// Sends all three column sections built from columns (New, Update, Delete), each in its
		/// own Fields element, with listProperties and listVersion empty. After the response, f is
		/// called for NewFields, UpdateFields and DeleteFields in that order.
		/// </summary>
		public void e(string listName)
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr fields = new ibr30dr();
			y();
			d("UpdateList", responsePath);
			g("listName", listName);
			g("listProperties", "");
			BuildFieldsXml("New", fields);
			g("newFields", fields.a());
			fields.b();
			BuildFieldsXml("Update", fields);
			g("updateFields", fields.a());
			fields.b();
			BuildFieldsXml("Delete", fields);
			g("deleteFields", fields.a());
			g("listVersion", "");
			v(abd.a());
			f("UpdateList", "NewFields");
			f("UpdateList", "UpdateFields");
			f("UpdateList", "DeleteFields");
			c7();
		}
		/// <summary>
		/// Column-level counterpart of UpdateList, sent through abe.a() without a list name or list
		/// properties.
		/// </summary>
		public void j()
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr fields = new ibr30dr();
			y();
			d("UpdateColumns", responsePath);
			BuildFieldsXml("New", fields);
			g("newFields", fields.a());
			fields.b();
			BuildFieldsXml("Update", fields);
			g("updateFields", fields.a());
			fields.b();
			BuildFieldsXml("Delete", fields);
			g("deleteFields", fields.a());
			v(abe.a());
			f("UpdateColumns", "NewFields");
			f("UpdateColumns", "UpdateFields");
			f("UpdateColumns", "DeleteFields");
			c7();
		}
		/// <summary>
		/// Sends contentTypeProperties as an empty &lt;ContentType/&gt; element with the three
		/// field sections; unlike UpdateList and UpdateColumns, no f calls follow.
		/// </summary>
		public void c(string contentTypeId)
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr fields = new ibr30dr();
			y();
			d("UpdateContentType", responsePath);
			g("contentTypeId", contentTypeId);
			g("contentTypeProperties", "<ContentType/>");
			BuildFieldsXml("New", fields);
			g("newFields", fields.a());
			fields.b();
			BuildFieldsXml("Update", fields);
			g("updateFields", fields.a());
			fields.b();
			BuildFieldsXml("Delete", fields);
			g("deleteFields", fields.a());
			v(abe.a());
			c7();
		}
		/// <summary>
		/// List-scoped UpdateContentType; addToView is sent as the text "true" or "false".
		/// </summary>
		public void a(string listName, string contentTypeId, bool addToView)
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr fields = new ibr30dr();
			y();
			d("UpdateContentType", responsePath);
			g("listName", listName);
			g("contentTypeId", contentTypeId);
			g("contentTypeProperties", "<ContentType/>");
			BuildFieldsXml("New", fields);
			g("newFields", fields.a());
			fields.b();
			BuildFieldsXml("Update", fields);
			g("updateFields", fields.a());
			fields.b();
			BuildFieldsXml("Delete", fields);
			g("deleteFields", fields.a());
			g("addToView", addToView ? "true" : "false");
			v(abd.a());
			c7();
		}
		/// <summary>
		/// Changes one list attribute: propertyName "Title" with value "Docs" gives &lt;List
		/// Title="Docs" /&gt;. The name is appended with k and the value with g. All three field
		/// sections go out empty, so columns is not used.
		/// </summary>
		public void a(string listName, string propertyName, string propertyValue)
		{
			ibr30dr responsePath = new ibr30dr();
			ibr30dr properties = new ibr30dr();
			y();
			d("UpdateList", responsePath);
			g("listName", listName);
			properties.k("<List ");
			properties.k(propertyName);
			properties.k("=\"");
			properties.g(propertyValue);
			properties.k("\" />");
			g("listProperties", properties.a());
			g("newFields", "");
			g("updateFields", "");
			g("deleteFields", "");
			g("listVersion", "");
			v(abd.a());
		}
		/// <summary>
		/// method picks the columns to write: New takes those whose m() is 0, Update 2, Delete 1,
		/// using k returning 0 as the match. IDs are each column's 1-based position in the whole
		/// list, so if only the third column is new the output is &lt;Fields&gt;&lt;Method ID="3"
		/// Cmd="New"&gt;...&lt;/Method&gt;&lt;/Fields&gt;. With no match the result is
		/// &lt;Fields&gt;&lt;/Fields&gt;.
		/// </summary>
		private void BuildFieldsXml(string method, ibr30dr builder)
		{
			builder.j("<Fields>");
			for (int index = 0; index < columns.a(); index++)
			{
				ibr30bz column = (ibr30bz)columns.d(index);
				if (k(method, "new") == 0 && column.m() != 0)
				{
					continue;
				}
				if (k(method, "update") == 0 && column.m() != 2)
				{
					continue;
				}
				if (k(method, "delete") == 0 && column.m() != 1)
				{
					continue;
				}
				builder.k("<Method ID=\"");
				builder.d(index + 1);
				builder.k("\" Cmd=\"");
				builder.k(method);
				builder.k("\">");
				// When column.b() is false, the column's own text from d() is written inside
				// Method instead of a generated Field element.
				if (!column.b())
				{
					builder.k(column.d());
				}
				else
				{
					builder.k("<Field ");
					builder.k("Name=\"");
					builder.k(column.l());
					builder.k("\" ");
					builder.k(column.g() ? "ReadOnly=\"TRUE\" " : "");
					// A column whose type gives aw no positive value is sent as Text.
					if (aw(column.a()) > 0)
					{
						builder.k("Type=\"");
						builder.k(column.a());
						builder.k("\" ");
						if (k(column.a(), "Lookup") == 0)
						{
							// Each caller builds its fields before calling v, so this throw ends
							// the call before any request is sent.
							throw new ibr30b6(909, "Lookup types must contain \"List\" and \"ShowField\" params.  Please use the RawXML property to specify this type.");
						}
					}
					else
					{
						builder.k("Type=\"Text\" ");
					}
					if (column.k())
					{
						builder.k("PrimaryKey=\"TRUE\" ");
					}
					if (aw(column.c()) > 0)
					{
						builder.k("DisplayName=\"");
						builder.k(column.c());
						builder.k("\" ");
					}
					if (column.i())
					{
						builder.k("FromBaseType=\"TRUE\" ");
					}
					builder.k("/>");
				}
				builder.k("</Method>");
			}
			builder.k("</Fields>");
		}
		/// <summary>
		/// Returns the live list held in the field, not a copy.
		/// </summary>
		public ibr30b i()
		{
			return columns;
		}
		/// <summary>
		/// Each overload forwards to the matching owner.a overload and does nothing without an
		/// owner: five values per column or content type, four strings and an int per list from
		/// b(), nine values from h(), four strings per template.
		/// </summary>
		public void a(string A_0, string A_1, string A_2, bool A_3, string A_4)
		{
			if (owner != null)
			{
				owner.a(A_0, A_1, A_2, A_3, A_4);
			}
		}
		public void a(string A_0, string A_1, string A_2, string A_3, string A_4)
		{
			if (owner != null)
			{
				owner.a(A_0, A_1, A_2, A_3, A_4);
			}
		}
		public void a(string A_0, string A_1, string A_2, string A_3, int A_4)
		{
			if (owner != null)
			{
				owner.a(A_0, A_1, A_2, A_3, A_4);
			}
		}
		public void a(string A_0, int A_1, int A_2, string A_3, string A_4, string A_5, string A_6, int A_7, string A_8)
		{
			if (owner != null)
			{
				owner.a(A_0, A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8);
			}
		}
		public void a(string A_0, string A_1, string A_2, string A_3)
		{
			if (owner != null)
			{
				owner.a(A_0, A_1, A_2, A_3);
			}
		}
		/// <summary>
		/// Web collection callback, forwarded to the two-argument owner.a.
		/// </summary>
		public void d(string title, string url)
		{
			if (owner != null)
			{
				owner.a(title, url);
			}
		}
		/// <summary>
		/// Runs the base handling first, then passes the same code and text to the owner.
		/// </summary>
		public override void c9(int A_0, string A_1)
		{
			base.c9(A_0, A_1);
			if (owner != null)
			{
				owner.a(A_0, A_1);
			}
		}
		/// <summary>
		/// Handles three named properties and passes every other name to base.c5. When A_0.b() is
		/// true the call is a read and returns the value; otherwise the value is stored. Booleans
		/// are returned through string concatenation, so a true includeHidden reads as "True".
		/// </summary>
		protected internal override string c5(ibr30gh A_0)
		{
			if (A_0.a("RawEntry"))
			{
				if (A_0.b())
				{
					return rawEntry.a();
				}
				rawEntry.j(A_0.f());
			}
			else if (A_0.a("IncludeHidden"))
			{
				if (A_0.b())
				{
					return "" + includeHidden;
				}
				includeHidden = A_0.h();
			}
			else if (A_0.a("ColumnHidden"))
			{
				if (A_0.b())
				{
					int index = A_0.d();
					// ColumnHidden is indexed and has no write path: an index outside 0..count-1,
					// or a write, returns ibr30hn.gs instead of throwing.
					if (index < 0 || index >= columns.a()) return ibr30hn.gs;
					ibr30bz column = (ibr30bz)columns.d(index);
					return "" + column.j();
				}
			}
			else
			{
				return base.c5(A_0);
			}
			return ibr30hn.gs;
		}
	}
}
