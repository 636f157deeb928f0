using System;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Reflection;
using nsoftware.InSP;
using Xunit;

namespace Tests
{
	public class SharePointTests
	{
		static readonly Type[] Components = { typeof(Spsite), typeof(Splist), typeof(Spdocuments), typeof(Spsearch), typeof(Spadmin), typeof(Spworkflow) };

		[Fact]
		public void EachComponentKeepsItsPropertiesAndRefusesEveryOperationForWantOfALicence()
		{
			foreach (Type type in Components)
			{
				dynamic component = Activator.CreateInstance(type);
				component.URL = "http://127.0.0.1/sites/a";
				component.User = "alice";
				component.Password = "secret";
				component.Timeout = 5;
				component.Proxy = new Proxy("127.0.0.1", 3128);
				Assert.Equal("http://127.0.0.1/sites/a|alice|secret|5|3128", component.URL + "|" + component.User + "|" + component.Password + "|" + component.Timeout + "|" + component.Proxy.Port);
				Assert.Equal("", component.RuntimeLicense);

				MethodInfo[] operations = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.Where(m => !m.IsSpecialName && m.Name != "Dispose").ToArray();
				Assert.NotEmpty(operations);
				foreach (MethodInfo operation in operations)
				{
					object[] arguments = operation.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
					Exception refusal = Assert.Throws<TargetInvocationException>(() => operation.Invoke(component, arguments)).InnerException;
					Assert.Equal("InSP" + type.Name + "Exception", refusal.GetType().Name);
					Assert.Contains("No valid runtime license for " + type.Name, refusal.Message);
				}
			}
		}

		[Fact]
		public void WrappersFillTheirComponentsListsAndCloneApart()
		{
			Spsite site = new Spsite();
			site.Columns.Add(new SPColumn("Region", "Sales region", "Text") { Required = true, UpdateOp = ColumnUpdateOps.cmoUpdate });
			site.Columns.Add(new SPColumn("Code", "Code", true));
			Assert.Equal(new[] { "Region:Text:True", "Code::False" }, site.Columns.Select(c => c.Name + ":" + c.ColumnType + ":" + c.Required).ToArray());
			Assert.True(site.Columns[1].PrimaryKey);
			SPColumn copy = (SPColumn)site.Columns[0].Clone();
			copy.Name = "Other";
			Assert.Equal("Region", site.Columns[0].Name);
			SPColumnList columns = (SPColumnList)site.Columns.Clone();
			Assert.Equal(1, columns.IndexOf(columns[1]));

			Spadmin admin = new Spadmin();
			admin.Groups.Add(new SPGroup { Name = "Editors", OwnerId = "alice", OwnerType = TOwnerTypes.otGroup });
			admin.Roles.Add(new SPRole { Name = "Reader", Permissions = 0x21, Hidden = true });
			admin.SiteInfo = new SPSiteInfo { Title = "Sales", Url = "/sites/sales", WebTemplate = TWebTemplates.wtBlogSite };
			Assert.Equal("Editors alice otGroup", admin.Groups[0].Name + " " + admin.Groups[0].OwnerId + " " + admin.Groups[0].OwnerType);
			Assert.Equal("Reader 33 True", admin.Roles.Single().Name + " " + admin.Roles.Single().Permissions + " " + admin.Roles.Single().Hidden);
			Assert.Equal("Sales /sites/sales wtBlogSite", admin.SiteInfo.Title + " " + admin.SiteInfo.Url + " " + admin.SiteInfo.WebTemplate);
		}

		[Fact]
		public void ListItemsHoldTheirFieldsAndABadFieldIndexIsTheCoresError()
		{
			Splist list = new Splist();
			SPItem item = new SPItem { FieldCount = 2 };
			item.FieldIndex = 0; item.FieldName = "Title"; item.FieldValue = "First";
			item.FieldIndex = 1; item.FieldName = "Status"; item.FieldRawXML = "<Field Name=\"Status\">Open</Field>";
			list.ListItems.Add(item);

			SPItem stored = list.ListItems.Single();
			stored.FieldIndex = 0;
			Assert.Equal("Title=First", stored.FieldName + "=" + stored.FieldValue);
			InSPException error = Assert.Throws<InSPException>(() => stored.FieldIndex = 2);
			Assert.Equal(201, error.Code);
			Assert.Throws<InSPException>(() => stored.FieldCount = -1);
			Assert.Equal("", list.ListName);
		}

		[Fact]
		public void ConverterDescribesAColumnByItsConstructorAndSerializerWritesItsCreation()
		{
			SPColumn column = new SPColumn("Region", "Sales region");
			ObjectInstanceConverter converter = new ObjectInstanceConverter();
			Assert.True(converter.CanConvertTo(null, typeof(InstanceDescriptor)));
			InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo(null, null, column, typeof(InstanceDescriptor));
			Assert.Equal(typeof(SPColumn).GetConstructor(new[] { typeof(string), typeof(string) }), descriptor.MemberInfo);
			Assert.Equal(new object[] { "Region", "Sales region" }, descriptor.Arguments.Cast<object>());
			SPColumn created = (SPColumn)descriptor.Invoke();
			Assert.Equal("Region/Sales region", created.Name + "/" + created.DisplayName);
			Assert.Null(((InstanceDescriptor)converter.ConvertTo(null, null, new SPColumn("Region", null), typeof(InstanceDescriptor))).Arguments.Cast<object>().Last());
			Assert.Equal("(none)", converter.ConvertTo(null, null, null, typeof(string)));
			Assert.Equal(typeof(SPColumn).FullName, converter.ConvertTo(null, null, column, typeof(string)));

			TypeDescriptor.AddAttributes(typeof(SPColumn), new TypeConverterAttribute(typeof(ObjectInstanceConverter)));
			DesignerSerializationManager manager = new DesignerSerializationManager(new ServiceContainer());
			IDesignerSerializationManager session = manager;
			session.AddSerializationProvider(new ValueSerializer());
			using (manager.CreateSession())
			{
				session.SetName(column, "regionColumn");
				session.Context.Push(new ExpressionContext(new CodeVariableReferenceExpression("target"), typeof(SPColumn), null));
				CodeStatementCollection statements = (CodeStatementCollection)new ObjectInstanceSerializer().Serialize(session, column);
				CodeVariableDeclarationStatement variable = (CodeVariableDeclarationStatement)statements[0];
				Assert.Equal("regionColumn", variable.Name);
				CodeObjectCreateExpression creation = (CodeObjectCreateExpression)variable.InitExpression;
				Assert.Equal(new object[] { "Region", "Sales region" }, creation.Parameters.Cast<CodePrimitiveExpression>().Select(p => p.Value));
				Assert.Equal("regionColumn", ((CodeVariableReferenceExpression)((CodeAssignStatement)statements[1]).Right).VariableName);

				column.Name = "";
				Assert.IsNotType<CodeStatementCollection>(new ObjectInstanceSerializer().Serialize(session, column));
			}
		}

		sealed class ValueSerializer : CodeDomSerializer, IDesignerSerializationProvider
		{
			public object GetSerializer(IDesignerSerializationManager manager, object current, Type objectType, Type serializerType)
			{
				return objectType != null && (objectType.IsPrimitive || objectType == typeof(string)) ? this : null;
			}
			public override object Serialize(IDesignerSerializationManager manager, object value) { return new CodePrimitiveExpression(value); }
		}
	}
}
