// SharePoint client (015) and its design-time helpers (011): each component is created and its properties set and
// read; each operation then meets the refusing licence stand-in. A column is turned into an instance descriptor,
// a display string and the CodeDOM statements that create it.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using nsoftware.InSP;

namespace Examples
{
	static class SharePointExample
	{
		public static int Run(string[] args)
		{
			string url = args.Length > 1 ? args[1] : "http://127.0.0.1/sites/demo";
			Spsite site = new Spsite { URL = url, User = "alice", Password = "secret", AuthScheme = SpsiteAuthSchemes.authBasic, Timeout = 30 };
			Show(site, c => c.ListLists());
			site.Columns.Add(new SPColumn("Region", "Sales region", "Text"));
			site.Columns.Add(new SPColumn("Code", "Code", true) { MaxLength = 8 });
			foreach (SPColumn each in site.Columns)
				Console.WriteLine("column " + each.Name + " '" + each.DisplayName + "' " + each.ColumnType + " key=" + each.PrimaryKey + " max=" + each.MaxLength);
			SPItem item = new SPItem { FieldCount = 2 };
			item.FieldIndex = 0; item.FieldName = "Title"; item.FieldValue = "First";
			item.FieldIndex = 1; item.FieldName = "Status"; item.FieldValue = "Open";
			Console.WriteLine("item " + item.FieldCount + " fields, field 1: " + item.FieldName + "=" + item.FieldValue);
			try { item.FieldIndex = 2; }
			catch (InSPException error) { Console.WriteLine("item field 2: " + error.Code + " " + error.Message); }
			Show(new Splist { URL = url, User = "bob", Timeout = 20, SharePointVersion = SplistSharePointVersions.spvSharePointFoundation2010 }, c => c.Start("Tasks", 10));
			Show(new Spdocuments { URL = url, User = "carol", DocumentLibrary = "Shared Documents" }, c => c.List());
			Show(new Spsearch { URL = url, User = "dave" }, c => c.Search("quarterly report"));
			Show(new Spadmin { URL = url, User = "erin" }, c => c.ListUsers());
			Show(new Spworkflow { URL = url, User = "frank", ItemURL = url + "/Lists/Tasks/1_.000" }, c => c.ListWorkflows());

			SPColumn column = new SPColumn("Region", "Sales region", "Text") { Required = true };
			ObjectInstanceConverter converter = new ObjectInstanceConverter();
			InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo(null, null, column, typeof(InstanceDescriptor));
			Console.WriteLine("011 descriptor: " + descriptor.MemberInfo + " (" + string.Join(", ", new System.Collections.ArrayList(descriptor.Arguments).ToArray()) + ")");
			Console.WriteLine("011 display: " + converter.ConvertTo(null, null, column, typeof(string)) + "; none: " + converter.ConvertTo(null, null, null, typeof(string)));
			TypeDescriptor.AddAttributes(typeof(SPColumn), new TypeConverterAttribute(typeof(ObjectInstanceConverter)));
			DesignerSerializationManager manager = new DesignerSerializationManager(new ServiceContainer());
			((IDesignerSerializationManager)manager).AddSerializationProvider(new ValueSerializer());
			using (manager.CreateSession())
			{
				IDesignerSerializationManager session = manager;
				session.SetName(column, "regionColumn");
				session.Context.Push(new ExpressionContext(new CodeVariableReferenceExpression("target"), typeof(SPColumn), null));
				CodeStatementCollection statements = (CodeStatementCollection)new ObjectInstanceSerializer().Serialize(session, column);
				StringWriter code = new StringWriter();
				foreach (CodeStatement statement in statements)
					CodeDomProvider.CreateProvider("C#").GenerateCodeFromStatement(statement, code, new CodeGeneratorOptions());
				Console.Write("011 CodeDOM:\n" + code);
			}
			return 0;
		}

		// What a designer host hands the serializer for the constructor's arguments: plain values as literals.
		sealed class ValueSerializer : CodeDomSerializer, IDesignerSerializationProvider
		{
			public object GetSerializer(IDesignerSerializationManager manager, object current, Type objectType, Type serializerType)
			{
				return objectType != null && (objectType.IsPrimitive || objectType == typeof(string)) ? this : null;
			}
			public override object Serialize(IDesignerSerializationManager manager, object value) { return new CodePrimitiveExpression(value); }
		}

		static void Show<T>(T component, Action<T> operation) where T : Component
		{
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(component))
				if (property.PropertyType == typeof(string) || property.PropertyType == typeof(int) || property.PropertyType.IsEnum)
					if (property.Name != "RuntimeLicense" && property.Name != "About")
						Console.Write(property.Name + "=" + property.GetValue(component) + " ");
			Console.WriteLine();
			try { operation(component); Console.WriteLine(typeof(T).Name + ": ran"); }
			catch (Exception error) { Console.WriteLine(typeof(T).Name + ": " + error.GetType().Name + ": " + error.Message); }
		}
	}
}
