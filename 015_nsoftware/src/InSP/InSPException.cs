/*
 * Defines the exception the InSP types raise and the design-time editors that open a modal form to
 * change a property value. InSPException carries an integer code next to its message. When built
 * from an ibr30b6, it takes the message and code from that exception but skips past every ibr30b6
 * in the inner chain. The code travels through serialization under the key "code".
 * ModalUITypeEditor runs the dialog flow and leaves two steps to subclasses: CreateForm builds the
 * form from the current value, and GetValue reads the result back, but only when the dialog
 * returns OK.
 */
namespace nsoftware.InSP {
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
[System.Serializable]
public class InSPException: System.SystemException {
	/// <summary>
	/// Stays -1 unless it is set from an ibr30b6 in the constructor or restored by deserialization.
	/// </summary>
	private int code = -1;

	protected InSPException( System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc )
		: base( si, sc ) {
	// Reads the value that GetObjectData stored, so both must use the same "code" key;
	// SerializationInfo.GetValue throws if the key is absent.
	code = (int) si.GetValue( "code", typeof( int ) );
	}

	[ SecurityPermission( SecurityAction.Demand,
		SerializationFormatter = true )]
	public override void GetObjectData( System.Runtime.Serialization.SerializationInfo info,
		System.Runtime.Serialization.StreamingContext context ) {
    	// The base data is written first, so the message and inner exception are kept alongside
    	// the code.
    	base.GetObjectData(info, context);
		info.AddValue("code", code);
	}

	/// <summary>
	/// Walks InnerException until it reaches an exception that is not an ibr30b6, and returns null
	/// if the chain ends first. For example, a plain exception wrapped in two ibr30b6 layers is
	/// what gets returned.
	/// </summary>
	private static System.Exception GetOriginalException(System.Exception e) {
		while (e != null && e is nsoftware.core.ibr30b6) {
			e = e.InnerException;
		}

		return e;
	}

	public  InSPException():base() {
	}

	public InSPException(string msg):base(msg, null) {
	}

	/// <summary>
	/// The message comes from e.b(), and chaining to the two-argument constructor also sets the
	/// code.
	/// </summary>
	internal InSPException(nsoftware.core.ibr30b6 e):this(e.b(), e) {
	}

	/// <summary>
	/// The code is read from the passed exception itself, while the stored inner exception is the
	/// first non-ibr30b6 below it. An ibr30b6 with nothing else inside therefore yields a null
	/// InnerException.
	/// </summary>
	public  InSPException(string msg, System.Exception e):base(msg, GetOriginalException(e)) {
		if (e != null && e is nsoftware.core.ibr30b6) {
			code = ((nsoftware.core.ibr30b6)e).a();
		}
	}

	public int Code {
		get {
			return code;
		}
	}
}
internal abstract class ModalUITypeEditor: System.Drawing.Design.UITypeEditor {
	[SecurityPermission( SecurityAction.LinkDemand )]
	public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
		// Without a context or an instance the base style is kept, so the modal editor is offered
		// only for a real property instance.
		if (context == null || context.Instance == null)
			return base.GetEditStyle(context);
		return System.Drawing.Design.UITypeEditorEditStyle.Modal;
	}

	[SecurityPermission( SecurityAction.LinkDemand )]
	public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) {
		// On each early exit, a missing editor service, a null form or a dialog that is not OK,
		// the original value comes back unchanged.
		if (context == null || context.Instance == null || provider == null)
			return value;

		System.Windows.Forms.Design.IWindowsFormsEditorService editorService =
			(System.Windows.Forms.Design.IWindowsFormsEditorService) provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
		System.Windows.Forms.Form form = CreateForm(value);

		if (editorService != null && form != null) {
			if (editorService.ShowDialog(form) == System.Windows.Forms.DialogResult.OK) {
				value = GetValue(form);
			}
		}
		return value;
	}

	protected abstract System.Windows.Forms.Form CreateForm(object value);
	protected abstract object GetValue(System.Windows.Forms.Form form);
}
internal class CertificateUITypeEditor: ModalUITypeEditor {
	protected override System.Windows.Forms.Form CreateForm(object value) {
		// The cast throws InvalidCastException for a value that is not a Certificate; null passes
		// through.
		return new nsoftware.InSP.CertificateSelectorForm((nsoftware.InSP.Certificate) value);
	}

	protected override object GetValue(System.Windows.Forms.Form form) {
// unwrap data manually
		return ((nsoftware.InSP.CertificateSelectorForm) form).Cert;
	}
}
internal class CertificateSelectorForm: nsoftware.core.ibr30b5 {
	public  CertificateSelectorForm(nsoftware.InSP.Certificate certificate):base() {
// wrap data manually
		Cert = certificate;
	}

	public nsoftware.InSP.Certificate Cert{
		get {
			nsoftware.core.ibr30f data = c();
			// A new Certificate is built on every read, so two reads never return the same object;
			// null data gives null.
			return (data != null ? new nsoftware.InSP.Certificate(data) : null);
		}

		set {
			d(value != null ? value.Unwrap() : null);
		}
	}
}
internal class MultilineUITypeEditor: ModalUITypeEditor {
	protected override System.Windows.Forms.Form CreateForm(object value) {
		// The same cast rule applies here: a non-string value throws, and null is passed on.
		return new nsoftware.core.ibr30bk((String) value);
	}

	protected override object GetValue(System.Windows.Forms.Form form) {
		return ((nsoftware.core.ibr30bk) form).b();
	}
}
}	/* NAMESPACE */
