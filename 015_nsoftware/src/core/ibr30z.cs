namespace nsoftware.core {
using System;
using System.Windows.Forms;
using System.Drawing.Design;
/// <summary>
/// Every request method repeats the same base-class sequence: y(), b(operation, "workflow/",
/// responsePath), one g() per named parameter, then v(base.abj.a()). Each response is then read
/// back through ae().
/// </summary>
internal class ibr30z : ibr30a9 {
	/// <summary>
	/// Hold the parsed responses of the last template list and the last to-do list. The selectors
	/// a(int) and b(int) query these again instead of sending a new request.
	/// </summary>
	private ibr30df templatesXml = null,
			todosXml = null;
	/// <summary>
	/// Selections are 0-based indexes; the XML paths built from them use the index plus one.
	/// </summary>
	private int todoCount = 0,
			templateCount = 0,
			selectedTemplate = 0,
			selectedTodo = 0;
	private nsoftware.core.j2cs.ibr30b todoFields = new nsoftware.core.j2cs.ibr30b(),
			userFields = new nsoftware.core.j2cs.ibr30b(),
			pendingFields = new nsoftware.core.j2cs.ibr30b();
	private bool paramXmlOverride = false;
	private ibr30dr workflowId = new ibr30dr(),
			workflowDescription = new ibr30dr(),
			workflowTemplateId = new ibr30dr(),
			workflowDisplayName = new ibr30dr(),
			originalInfoXml = new ibr30dr();
	/// <summary>
	/// Receives the template list and the forwarded events. It stays null when the container is not
	/// an ibr30eq, and then those calls are dropped.
	/// </summary>
	private ibr30eq owner = null;

	public ibr30z(Object container, Object config)
			 : base(container, config) {
		if (container is ibr30eq) {
			owner = (ibr30eq) (container);
		}
		templatesXml = new ibr30df(null, config);
		todosXml = new ibr30df(null, config);
		// e() sets every field to its start value; an ibr30b6 raised by it is ignored, so
		// construction does not fail on it.
		try {
			e();
		}
		catch (ibr30b6) { }
	}
	public string i() {
		return workflowId.a();
	}
	public int f() {
		return todoCount;
	}
	public int c() {
		return selectedTodo;
	}
	public nsoftware.core.j2cs.ibr30b t() {
		return todoFields;
	}
	public nsoftware.core.j2cs.ibr30b u() {
		return userFields;
	}
	public int h() {
		return templateCount;
	}
	public string j() {
		return workflowDescription.a();
	}
	public string b() {
		return workflowTemplateId.a();
	}
	public int o() {
		return selectedTemplate;
	}
	public string n() {
		return workflowDisplayName.a();
	}
	public string m() {
		return originalInfoXml.a();
	}
	public void c(string value) {
		workflowId.j(value);
	}
	public void b(int index) {
		ibr30dr path = null;
		int count = 0,
				field = 0;
		ibr30u entry = null;
		// With nothing listed and the default selection, any index is ignored; a non-zero
		// selection with no to-dos still reaches the range check.
		if (todoCount == 0 && selectedTodo == 0) return ;
		if (index >= todoCount) throw new ibr30b6(912, "The index is out of range.");

		selectedTodo = index;
		path = new ibr30dr();
		// The old selection's fields are dropped first, so a failing lookup leaves the list empty
		// rather than stale.
		todoFields.Clear();
		path.j("/soap:Envelope/soap:Body/GetToDosForItemResponse/GetToDosForItemResult/ToDoData/xml/rs:data/z:row[");
		// The row position is index + 1, so index 0 selects the first z:row.
		path.d(selectedTodo + 1);
		path.k("]");
		todosXml.n(path.a());
		count = todosXml.y();
		// Each attribute of the row becomes one entry, with its name from b(field) and its value
		// from c(field), in the row's attribute order.
		for (field = 0; field < count; field++) {
			entry = new ibr30u();
			entry.b(todosXml.b(field));
			entry.a(todosXml.c(field));
			todoFields.Add(entry);
		}
	}
	/// <summary>
	/// Reloads Description, Name and TemplateId for the chosen template from templatesXml. It then
	/// rebuilds userFields or the raw XML from that template's association data.
	/// </summary>
	public void a(int index) {
		ibr30dr path = null;
		// Skipped only when there are no templates and index is 0, which lets d() call a(0) on an
		// empty list.
		if (templateCount != 0 || index != 0) {
			if (index >= templateCount) {
				throw new ibr30b6(912, "The index is out of range.");
			}

			selectedTemplate = index;
			path = new ibr30dr();
			userFields.Clear();
			// Cleared so that LoadAssociationData starts clean, since it either refills userFields
			// or stores raw XML here.
			originalInfoXml.j("");
			path.j("/soap:Envelope/soap:Body/GetTemplatesForItemResponse/GetTemplatesForItemResult/TemplateData/WorkflowTemplates/WorkflowTemplate[");
			path.d(index + 1);
			path.k("]");
			templatesXml.n(path.a());
			workflowDescription.j(templatesXml.j("Description"));
			workflowDisplayName.j(templatesXml.j("Name"));
			// The id set is nested under the same template element, so the path is extended rather
			// than rebuilt.
			path.k("/WorkflowTemplateIdSet");
			templatesXml.n(path.a());
			workflowTemplateId.j(templatesXml.j("TemplateId"));
			LoadAssociationData();
		}
	}
	public void b(string value) {
		originalInfoXml.j(value);
	}
	/// <summary>
	/// Clears the item and template values, both parsed documents, the three field lists, the
	/// counts and the selections, then lets the base class reset its own state.
	/// </summary>
	public void e() {
		workflowId.j("");
		workflowDescription.j("");
		workflowTemplateId.j("");
		workflowDisplayName.j("");
		originalInfoXml.j("");
		todoFields.Clear();
		userFields.Clear();
		pendingFields.Clear();
		paramXmlOverride = false;
		todoCount = 0;
		templateCount = 0;
		selectedTemplate = 0;
		selectedTodo = 0;
		templatesXml.o();
		templatesXml.f(true);
		todosXml.o();
		todosXml.f(true);
		base.e();
	}
	/// <summary>
	/// To-do state is cleared before the request, so a failing call leaves no to-dos instead of the
	/// previous list.
	/// </summary>
	public void k() {
		ibr30dr responsePath = new ibr30dr(),
				itemUrl = new ibr30dr();
		todoCount = 0;
		selectedTodo = 0;
		todosXml.o();
		todosXml.f(true);
		todoFields.Clear();
		this.y();
		this.b("GetToDosForItem", "workflow/", responsePath);
		BuildItemUrl(itemUrl);
		this.g("item", itemUrl.a());
		this.v(base.abj.a());
		todosXml.o();
		todosXml.f(true);
		todosXml.r(ae());
		responsePath.k("/ToDoData");
		todosXml.n(responsePath.a());
		if (todosXml.w() > 0) {
			try {
				responsePath.k("");
				todosXml.n(responsePath.a());
				todoCount = todosXml.w();
				b(0);
			} catch (ibr30b6) {
			}
		}
	}
	/// <summary>
	/// Template state, including the selected template's details and userFields, is cleared before
	/// sending, so after a failure h() reports 0.
	/// </summary>
	public void d() {
		ibr30dr responsePath = new ibr30dr(),
				itemUrl = new ibr30dr(),
				templatePath = new ibr30dr();
		int index = 0;
		templateCount = 0;
		selectedTemplate = 0;
		templatesXml.o();
		templatesXml.f(true);
		workflowDescription.j("");
		workflowTemplateId.j("");
		workflowDisplayName.j("");
		userFields.Clear();
		this.y();
		this.b("GetTemplatesForItem", "workflow/", responsePath);
		BuildItemUrl(itemUrl);
		this.g("item", itemUrl.a());
		this.v(base.abj.a());
		templatesXml.o();
		templatesXml.f(true);
		templatesXml.r(ae());
		responsePath.k("/TemplateData/WorkflowTemplates");
		templatesXml.n(responsePath.a());
		// The number of children under WorkflowTemplates sets templateCount before any template is
		// read.
		templateCount = templatesXml.w();
		// For each template, five values are read and reported to the owner through a(baseId,
		// description, templateId, instantiationUrl, name). TemplateId and BaseId come from the
		// nested WorkflowTemplateIdSet.
		for (index = 0; index < templateCount; index++) {
			// The path is restarted from the response path on each pass, so the previous pass's
			// index does not carry over.
			templatePath.j(responsePath.a());
			templatePath.k("/WorkflowTemplate[");
			templatePath.d(index + 1);
			templatePath.k("]");
			templatesXml.n(templatePath.a());
			String name, description, instantiationUrl, templateId, baseId;
			name = templatesXml.j("Name");
			description = templatesXml.j("Description");
			instantiationUrl = templatesXml.j("InstantiationUrl");
			templatePath.k("/WorkflowTemplateIdSet");
			templatesXml.n(templatePath.a());
			templateId = templatesXml.j("TemplateId");
			baseId = templatesXml.j("BaseId");
			this.a(baseId, description, templateId, instantiationUrl, name);
		}
		// Selecting index 0 loads the first template's details and association data; with no
		// templates, the guard in a(int) makes this do nothing.
		this.a(0);
		this.c7();
	}
	public void g() {
		ibr30dr parameters = null,
				responsePath = null,
				itemUrl = null;
		// A zero count means d() has not produced templates, whether it was never called or found
		// none.
		if (templateCount == 0) throw new ibr30b6(909, "ListWorkflows must be called before attempting this operation.");

		parameters = new ibr30dr();
		responsePath = new ibr30dr();
		itemUrl = new ibr30dr();
		// Built before the request, so an unknown user field aborts with an exception and nothing
		// is sent.
		BuildWorkflowParams(parameters);
		if (paramXmlOverride) {
			this.a("", -1, parameters.a());
		}

		this.y();
		this.b("StartWorkflow", "workflow/", responsePath);
		BuildItemUrl(itemUrl);
		this.g("item", itemUrl.a());
		this.g("templateId", workflowTemplateId.a());
		this.g("workflowParameters", parameters.a());
		// Only the send is wrapped. An ibr30b6 is rethrown as a new one with the same code from
		// a() and its message, plus a hint sentence when the message contains the HRESULT text.
		try {
			this.v(base.abj.a());
		} catch (ibr30b6 E) {
			String message;
			ibr30dr text = new ibr30dr();
			message = E.b();
			text.j(message);
			if (text.e("Exception from HRESULT: 0x8102009B") > -1) {
				text.k(" The error is generally caused by there is already a running workflow instance.");
			}

			throw new ibr30b6(E.a(), text.a());
		}
	}
	public void q() {
		ibr30dr responsePath = new ibr30dr(),
				taskData = new ibr30dr(),
				itemUrl = new ibr30dr(),
				value = new ibr30dr();
		String todoId = "",
				todoListId = "";
		int index = 0;
		ibr30u field = null;
		if (todoFields.a() == 0) throw new ibr30b6(909, "No task parameters specified.");

		taskData.j("<ToDoData xmlns=\"http://schemas.microsoft.com/sharepoint/soap/workflow/\">");
		taskData.k("");
		taskData.k("<rs:data ItemCount=\"1\">");
		taskData.k("<z:row ");
		// Every field becomes a name="value" attribute of a single z:row, and each value goes
		// through this.c before it is written. The ows_ID and ows_TaskListId values are captured
		// on the way for the request parameters.
		for (index = 0; index < todoFields.a(); index++) {
			field = (ibr30u) todoFields.d(index);
			if (((ibr30hn)this).i(field.c(), "ows_ID") == 0) {
				todoId = field.a();
			} else if (((ibr30hn)this).i(field.c(), "ows_TaskListId") == 0) {
				todoListId = field.a();
			}

			taskData.k(" ");
			taskData.k(field.c());
			taskData.k("=\"");
			value.j(field.a());
			this.c(value);
			taskData.k(value.a());
			taskData.k("\" ");
		}
		taskData.k(" />");
		taskData.k("</rs:data>");
		taskData.k("");
		taskData.k("</ToDoData>");
		// The id checks run after the row is built, so a to-do missing either attribute fails here
		// before any request is sent.
		if (aw(todoId) == 0) throw new ibr30b6(909, "Task id must be specified.");
		if (aw(todoListId) == 0) throw new ibr30b6(909, "Todo list id must be specified.");

		this.y();
		this.b("AlterToDo", "workflow/", responsePath);
		BuildItemUrl(itemUrl);
		this.g("item", itemUrl.a());
		this.g("todoId", todoId);
		this.g("todoListId", todoListId);
		this.g("taskData", taskData.a());
		this.v(base.abj.a());
	}
	/// <summary>
	/// Takes the AssociationData content of the selected template and parses it as a separate
	/// document, created with the ibr30hn w configuration and read from its root.
	/// </summary>
	private void LoadAssociationData() {
		ibr30dr associationXml = new ibr30dr(),
				path = new ibr30dr();
		path.j("/soap:Envelope/soap:Body/GetTemplatesForItemResponse/GetTemplatesForItemResult/TemplateData/WorkflowTemplates/WorkflowTemplate[");
		path.d(selectedTemplate + 1);
		path.k("]/AssociationData/string");
		templatesXml.n(path.a());
		associationXml.j(templatesXml.n());
		ibr30df parser = new ibr30df(null, ((ibr30hn)this).w);
		parser.f(true);
		parser.r(associationXml.a());
		parser.n("/");
		ParseAssociationData(parser);
	}
	/// <summary>
	/// With no parsed fields, the raw association XML is sent as is. Otherwise every user field is
	/// copied to pendingFields and the known elements are written in a fixed order, each taking its
	/// matching entries out of pendingFields, so the caller's field order does not matter.
	/// </summary>
	private void BuildWorkflowParams(ibr30dr result) {
		int index = 0;
		ibr30u copy = null;
		ibr30u field = null;
		ibr30dr message = null;
		if (userFields.a() == 0) {
			result.j(originalInfoXml.a());
		} else {
			pendingFields.Clear();
			for (index = 0; index < userFields.a(); index++) {
				copy = new ibr30u();
				field = (ibr30u) userFields.d(index);
				copy.b(field.c());
				copy.a(field.a());
				pendingFields.Add(copy);
			}
			result.j("<my:myFields xml:lang=\"en-us\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:my=\"http://schemas.microsoft.com/office/infopath/2003/myXSD\">");
			AppendElement("", "fieldALS", -1, "", result);
			AppendElement("", "InitiatedBy", -1, "", result);
			AppendPersons("", "Reviewers", result);
			AppendPersons("", "CC", result);
			AppendSignatureSpots("SignatureSpots", result);
			AppendElement("", "DueDate", -1, "xsi:nil=\"true\"", result);
			AppendElement("", "Description", -1, "", result);
			AppendElement("", "Title", -1, "", result);
			AppendElement("", "DefaultTaskType", -1, "", result);
			AppendElement("", "CreateTasksInSerial", -1, "", result);
			AppendElement("", "AllowDelegation", -1, "", result);
			AppendElement("", "AllowChangeRequests", -1, "", result);
			AppendElement("", "StopOnAnyReject", -1, "xsi:nil=\"true\"", result);
			AppendElement("", "WantedTasks", -1, "xsi:nil=\"true\"", result);
			AppendElement("", "SetMetadataOnSuccess", -1, "", result);
			AppendElement("", "MetadataSuccessField", -1, "", result);
			AppendElement("", "MetadataSuccessValue", -1, "", result);
			AppendElement("", "ApproveWhenComplete", -1, "", result);
			AppendElement("", "TimePerTaskVal", -1, "xsi:nil=\"true\"", result);
			AppendElement("", "TimePerTaskType", -1, "xsi:nil=\"true\"", result);
			AppendElement("", "Voting", -1, "", result);
			AppendElement("", "MetadataTriggerField", -1, "", result);
			AppendElement("", "MetadataTriggerValue", -1, "", result);
			AppendElement("", "InitLock", -1, "", result);
			AppendElement("", "MetadataStop", -1, "", result);
			AppendElement("", "ItemChangeStop", -1, "", result);
			AppendElement("", "GroupTasks", -1, "", result);
			AppendElement("", "DueDateDays", -1, "", result);
			AppendElement("", "TaskDescription", -1, "", result);
			AppendElement("", "TranslatorsList", -1, "", result);
			AppendElement("", "ManuallyInitiated", -1, "", result);
			AppendElement("", "StopOnBaseDocChange", -1, "", result);
			AppendElement("", "IsSerial", -1, "", result);
			AppendElement("", "MySignatureURL", -1, "", result);
			AppendElement("", "LastSignatureID", -1, "", result);
			AppendElement("", "CurrentSignatureID", -1, "", result);
			AppendElement("", "AllowArbitraryApproval", -1, "", result);
			AppendElement("", "RejectedImageURL", -1, "", result);
			AppendElement("", "CanSubmit", -1, "", result);
			AppendAttachments("EawfAttachments", result);
			result.k("</my:myFields>");
			// An entry still pending matched no known element; the call fails and names the first
			// such entry.
			if (pendingFields.a() != 0) {
				field = (ibr30u) pendingFields.d(0);
				message = new ibr30dr();
				message.j("Unknown parameter [");
				message.k(field.c());
				message.k("] encountered. Please set WorkflowParamXML instead.");
				throw new ibr30b6(909, message.a());
			}
		}
	}
	/// <summary>
	/// Counts pending AttachedFile entries under prefix + "EawfAttachment"; if there are none, no
	/// EawfAttachments element is written at all. With one attachment the key has no number; with
	/// several, the numbers run from 1 to count, matching what ReadAttachments stored.
	/// </summary>
	private void AppendAttachments(string prefix, ibr30dr output) {
		ibr30dr key = new ibr30dr();
		int count = 0,
				index = 0;
		key.j(prefix);
		key.k("EawfAttachment");
		key.k("AttachedFile");
		count = CountFields(key.a());
		if (count <= 0) return ;

		key.j(prefix);
		key.k("EawfAttachment");
		output.k("<my:EawfAttachments>");
		for (index = 0; index < count; index++) {
			output.k("<my:EawfAttachment>");
			AppendElement(key.a(), "AttachedFile", (count > 1 ? index : -1), "", output);
			output.k("</my:EawfAttachment>");
		}
		output.k("</my:EawfAttachments>");
	}
	/// <summary>
	/// The count comes from SignatureSpotID entries only. Each spot writes SignatureSpotID and
	/// SuggestedSigner as attributes, then its Assignee persons as child elements.
	/// </summary>
	private void AppendSignatureSpots(string prefix, ibr30dr output) {
		ibr30dr key = new ibr30dr();
		int count = 0,
				index = 0,
				position = 0;
		key.j(prefix);
		key.k("SignatureSpotSignatureSpotID");
		count = CountFields(key.a());
		if (count <= 0) return ;

		key.j(prefix);
		key.k("SignatureSpot");
		output.k("<my:SignatureSpots>");
		for (index = 0; index < count; index++) {
			output.k("<my:SignatureSpot");
			position = (count > 1 ? index : -1);
			AppendAttribute(key.a(), "SignatureSpotID", position, output);
			AppendAttribute(key.a(), "SuggestedSigner", position, output);
			output.k(">");
			AppendPersons(key.a(), "Assignee", output);
			output.k("</my:SignatureSpot>");
		}
		output.k("</my:SignatureSpots>");
	}
	/// <summary>
	/// Persons are counted by their DisplayName entries, so a person stored without DisplayName is
	/// not written and its other entries stay pending. Example: two reviewers give count 2 and
	/// positions 0 and 1, so the keys combine "ReviewersPerson", the field name and the number 1 or
	/// 2. One reviewer gives position -1 and keys with no number.
	/// </summary>
	private void AppendPersons(string prefix, string name, ibr30dr output) {
		ibr30dr key = new ibr30dr();
		int count = 0,
				index = 0,
				position = 0;
		key.j(prefix);
		key.k(name);
		key.k("PersonDisplayName");
		count = CountFields(key.a());
		if (count <= 0) return ;

		key.j(prefix);
		key.k(name);
		key.k("Person");
		output.k("<my:");
		output.k(name);
		output.k(">");
		for (index = 0; index < count; index++) {
			output.k("<my:Person>");
			position = (count > 1 ? index : -1);

			AppendElement(key.a(), "DisplayName", position, "", output);
			AppendElement(key.a(), "AccountId", position, "", output);
			AppendElement(key.a(), "AccountType", position, "", output);
			AppendElement(key.a(), "ID", position, "", output);
			AppendElement(key.a(), "Type", position, "", output);
			AppendElement(key.a(), "EmailAddress", position, "", output);
			AppendElement(key.a(), "Order", position, "", output);
			AppendElement(key.a(), "Comment", position, "", output);
			AppendElement(key.a(), "ApprovalType", position, "", output);
			AppendElement(key.a(), "SignatureID", position, "", output);
			AppendElement(key.a(), "Department", position, "", output);
			output.k("</my:Person>");
		}
		output.k("</my:");
		output.k(name);
		output.k(">");
	}
	/// <summary>
	/// Writes &lt;my:name attributes&gt;value&lt;/my:name&gt; from the first pending entry that
	/// matches prefix + name, with position + 1 added when position is 0 or more. It writes nothing
	/// when no entry matches. The value goes through output.g, while the tag pieces go through
	/// output.k.
	/// </summary>
	private void AppendElement(string prefix, string name, int position, string attributes, ibr30dr output) {
		ibr30dr key = new ibr30dr(),
				value = new ibr30dr();
		key.j(prefix);
		key.k(name);
		if (position >= 0) {
			key.d(position + 1);
		}

		if (CountFields(key.a()) <= 0) return ;

		TakeField(key.a(), value);
		output.k("<my:");
		output.k(name);
		if (aw(attributes) > 0) {
			output.k(" ");
			output.k(attributes);
		}

		output.k(">");
		output.g(value.a());
		output.k("</my:");
		output.k(name);
		output.k(">");
	}
	/// <summary>
	/// Uses the same lookup as AppendElement but emits my:name="value" inside an open start tag, so
	/// it must be called between "&lt;my:Tag" and "&gt;".
	/// </summary>
	private void AppendAttribute(string prefix, string name, int position, ibr30dr output) {
		ibr30dr key = new ibr30dr(),
				value = new ibr30dr();
		key.j(prefix);
		key.k(name);
		if (position >= 0) {
			key.d(position + 1);
		}

		if (CountFields(key.a()) <= 0) return ;

		TakeField(key.a(), value);
		output.k(" my:");
		output.k(name);
		output.k("=\"");
		output.g(value.a());
		output.k("\"");
	}
	/// <summary>
	/// Counts matches without removing them; only TakeField consumes entries.
	/// </summary>
	private int CountFields(string prefix) {
		ibr30dr name = new ibr30dr();
		int count = 0,
				index = 0;
		ibr30u field = null;
		for (index = 0; index < pendingFields.a(); index++) {
			field = (ibr30u) pendingFields.d(index);
			name.j(field.c());
			if (name.c(prefix)) {
				count++;
			}
		}
		return count;
	}
	/// <summary>
	/// Removes only the first match, so a duplicate stays pending and later triggers the
	/// unknown-parameter error. value is left empty when nothing matches.
	/// </summary>
	private void TakeField(string prefix, ibr30dr value) {
		ibr30dr name = new ibr30dr();
		ibr30u field = null;
		int index = 0;
		value.j("");
		for (index = 0; index < pendingFields.a(); index++) {
			field = (ibr30u) pendingFields.d(index);
			name.j(field.c());
			if (name.c(prefix)) {
				value.j(field.a());
				pendingFields.c(index);
				break;
			}
		}
	}
	/// <summary>
	/// Only a myFields root is split into fields. Any other root, or any child element it cannot
	/// map, sends the whole document to StoreRawXml instead.
	/// </summary>
	private void ParseAssociationData(ibr30df xml) {
		ibr30dr path = new ibr30dr();
		int count = 0,
				index = 0;
		String element;
		if (((ibr30hn)this).i(xml.r(), "my:myFields") == 0) {
			count = xml.w();
			for (index = 0; index < count; index++) {
				path.j("/my:myFields/[");
				path.d(index + 1);
				path.k("]");
				xml.n(path.a());
				element = xml.r();
				if (((ibr30hn)this).i(element, "my:Reviewers") == 0) {
					ReadPersons(xml, path.a(), "Reviewers");
				} else if (((ibr30hn)this).i(element, "my:CC") == 0) {
					ReadPersons(xml, path.a(), "CC");
				} else {
					// True when the element is none of the listed names; each listed name is
					// stored as one value through ReadSimpleField.
					bool notSimple = ((ibr30hn)this).i(element, "my:DueDate") != 0 && ((ibr30hn)this).i(element, "my:DueDateDays") != 0 && ((ibr30hn)this).i(element, "my:TaskDescription") != 0 && ((ibr30hn)this).i(element, "my:TranslatorsList") != 0 && ((ibr30hn)this).i(element, "my:Description") != 0 && ((ibr30hn)this).i(element, "my:Title") != 0 && ((ibr30hn)this).i(element, "my:ManuallyInitiated") != 0 && ((ibr30hn)this).i(element, "my:StopOnBaseDocChange") != 0 && ((ibr30hn)this).i(element, "my:DefaultTaskType") != 0 && ((ibr30hn)this).i(element, "my:CreateTasksInSerial") != 0 && ((ibr30hn)this).i(element, "my:AllowChangeRequests") != 0 && ((ibr30hn)this).i(element, "my:AllowDelegation") != 0 && ((ibr30hn)this).i(element, "my:StopOnAnyReject") != 0 && ((ibr30hn)this).i(element, "my:WantedTasks") != 0 && ((ibr30hn)this).i(element, "my:SetMetadataOnSuccess") != 0 && ((ibr30hn)this).i(element, "my:MetadataSuccessField") != 0 && ((ibr30hn)this).i(element, "my:MetadataSuccessValue") != 0 && ((ibr30hn)this).i(element, "my:ApproveWhenComplete") != 0 && ((ibr30hn)this).i(element, "my:TimePerTaskVal") != 0 && ((ibr30hn)this).i(element, "my:TimePerTaskType") != 0 && ((ibr30hn)this).i(element, "my:Voting") != 0 && ((ibr30hn)this).i(element, "my:MetadataTriggerField") != 0 && ((ibr30hn)this).i(element, "my:MetadataTriggerValue") != 0 && ((ibr30hn)this).i(element, "my:InitLock") != 0 && ((ibr30hn)this).i(element, "my:MetadataStop") != 0 && ((ibr30hn)this).i(element, "my:ItemChangeStop") != 0 && ((ibr30hn)this).i(element, "my:GroupTasks") != 0 && ((ibr30hn)this).i(element, "my:IsSerial") != 0 && ((ibr30hn)this).i(element, "my:fieldALS") != 0 && ((ibr30hn)this).i(element, "my:InitiatedBy") != 0 && ((ibr30hn)this).i(element, "my:DefaultTaskType") != 0 && ((ibr30hn)this).i(element, "my:MySignatureURL") != 0 && ((ibr30hn)this).i(element, "my:LastSignatureID") != 0 && ((ibr30hn)this).i(element, "my:CurrentSignatureID") != 0 && ((ibr30hn)this).i(element, "my:AllowArbitraryApproval") != 0 && ((ibr30hn)this).i(element, "my:RejectedImageURL") != 0 && ((ibr30hn)this).i(element, "my:CanSubmit") != 0;
					if (!notSimple) {
						ReadSimpleField(xml);
					} else if (((ibr30hn)this).i(element, "my:SignatureSpots") == 0) {
						ReadSignatureSpots(xml, path.a(), "SignatureSpots");
					} else if (((ibr30hn)this).i(element, "my:EawfAttachments") == 0) {
						ReadAttachments(xml, path.a(), "EawfAttachments");
					} else {
						// Fields already collected are discarded by the switch to raw XML, so one
						// unknown element makes the whole association data raw.
						StoreRawXml(xml);
						return ;
					}
				}
			}
		} else {
			StoreRawXml(xml);
		}
	}
	/// <summary>
	/// Clearing userFields makes BuildWorkflowParams send this raw XML instead of rebuilding it.
	/// </summary>
	private void StoreRawXml(ibr30df xml) {
		userFields.Clear();
		xml.n("/");
		originalInfoXml.j(xml.z());
	}
	/// <summary>
	/// Each child of each my:Person is stored under prefix + "Person" + the child name after
	/// key.a(3). The number person + 1 is added only when the list holds more than one person.
	/// </summary>
	private void ReadPersons(ibr30df xml, string path, string prefix) {
		xml.n(path);
		int count = xml.w(),
				person = 0,
				childCount = 0,
				child = 0;
		ibr30dr personPath = new ibr30dr(),
				key = new ibr30dr();
		ibr30dr childPath = null;
		String name, value;
		for (person = 0; person < count; person++) {
			personPath.j(path);
			personPath.k("/my:Person[");
			personPath.d(person + 1);
			personPath.k("]");
			xml.n(personPath.a());
			childCount = xml.w();
			childPath = new ibr30dr();
			for (child = 0; child < childCount; child++) {
				childPath.j(personPath.a());
				childPath.k("/[");
				childPath.d(child + 1);
				childPath.k("]");
				xml.n(childPath.a());
				key.j(xml.r());
				key.a(3);
				name = key.a();
				value = xml.n();
				key.j(prefix);
				key.k("Person");
				key.k(name);
				AddUserField(key.a(), value, (count > 1), (person + 1));
			}
		}
	}
	/// <summary>
	/// The attributes of each spot are stored the same way as person children. Its my:Assignee
	/// persons are then read under the prefix that AppendSignatureSpots later rebuilds.
	/// </summary>
	private void ReadSignatureSpots(ibr30df xml, string path, string prefix) {
		xml.n(path);
		int count = xml.w(),
				spot = 0,
				attribute = 0;
		ibr30dr spotPath = new ibr30dr(),
				key = new ibr30dr();
		String name;
		for (spot = 0; spot < count; spot++) {
			spotPath.j(path);
			spotPath.k("/[");
			spotPath.d(spot + 1);
			spotPath.k("]");
			xml.n(spotPath.a());
			for (attribute = 0; attribute < xml.y(); attribute++) {
				key.j(xml.b(attribute));
				key.a(3);
				name = key.a();
				key.j(prefix);
				key.k("SignatureSpot");
				key.k(name);
				AddUserField(key.a(), xml.c(attribute), (count > 1), (spot + 1));
			}
			spotPath.k("/my:Assignee");
			ReadPersons(xml, spotPath.a(), "SignatureSpotsSignatureSpotAssignee");
		}
	}
	/// <summary>
	/// Each child's content is stored under prefix + "EawfAttachmentAttachedFile" and is numbered
	/// only when there are several.
	/// </summary>
	private void ReadAttachments(ibr30df xml, string path, string prefix) {
		xml.n(path);
		int count = xml.w(),
				index = 0;
		ibr30dr itemPath = new ibr30dr(),
				key = new ibr30dr();
		for (index = 0; index < count; index++) {
			itemPath.j(path);
			itemPath.k("/[");
			itemPath.d(index + 1);
			itemPath.k("]");
			xml.n(itemPath.a());
			key.j(prefix);
			key.k("EawfAttachment");
			key.k("AttachedFile");
			AddUserField(key.a(), xml.n(), (count > 1), (index + 1));
		}
	}
	/// <summary>
	/// A single element is stored unnumbered under its name after name.a(3), the same name that
	/// AppendElement looks up with an empty prefix.
	/// </summary>
	private void ReadSimpleField(ibr30df xml) {
		ibr30dr name = new ibr30dr();
		name.j(xml.r());
		name.a(3);
		AddUserField(name.a(), xml.n());
	}
	private void AddUserField(string name, string value) {
		AddUserField(name, value, false, 1);
	}
	/// <summary>
	/// The number is added only when indexed is true, which the readers set when a list has more
	/// than one item; the same rule decides numbering on the writing side.
	/// </summary>
	private void AddUserField(string name, string value, bool indexed, int number) {
		ibr30u field = new ibr30u();
		ibr30dr key = new ibr30dr();
		key.j(name);
		if (indexed) {
			key.d(number);
		}

		field.b(key.a());
		field.a(value);
		userFields.Add(field);
	}
	/// <summary>
	/// A workflow id for which c("http") holds is used as the URL itself. Otherwise the URL is abk,
	/// then a "/" when abk.i("/") is false, then the item id after the a(1) step for ids matching
	/// "/", passed to url.a together with the bool table.
	/// </summary>
	private void BuildItemUrl(ibr30dr url) {
		ibr30dr itemId = new ibr30dr();
		bool[] safeChars;
		url.j(workflowId.a());
		itemId.j(workflowId.a());
		if (!itemId.c("http")) {
			url.j(abk.a());
			if (!abk.i("/")) {
				url.k("/");
			}

			safeChars = new bool[] {false, false, false, false, false, false, false, false, false, false, true, false, false, true, true, true, true, true, true, true, true, true, true, true, true, true, false, false, false, false, false, false, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, false, false, false, false, true, false, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, false, false, false, false, false};
			if (itemId.c("/")) {
				itemId.a(1);
			}

			url.a(itemId.a(), safeChars);
		}
	}
	/// <summary>
	/// Forwarded to the owner, like the event overrides below; all of them do nothing without an
	/// owner.
	/// </summary>
	public void a(string baseId, string description, string templateId, string instantiationUrl, string name) {
		if (owner != null) owner.b(baseId, description, templateId, instantiationUrl, name);
	}
	public override void c9(  int code, string text) {
		if (owner != null) owner.g(code, text);
	}
	public override void de(  byte[] data, string first, string second, string third, bool[] flags) {
		if (owner != null) owner.de(data, first, second, third, flags);
	}
	public override void dd(  string text) {
		if (owner != null) owner.dd(text);
	}
}
}	/* NAMESPACE */
