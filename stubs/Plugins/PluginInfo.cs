/*
 * Stand-in for the automation host's plug-in framework: the designer-side base classes of a
 * plug-in, its actions and their activities.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace BelveNex.Plugins
{
	/// <summary>The plug-in's folder in the designer's action list.</summary>
	public abstract class PluginInfo
	{
		public abstract string Group { get; }
		public virtual Icon ClosedFolder { get { return null; } }
		public virtual Icon OpenFolder { get { return null; } }
	}

	public abstract class ActionInfo
	{
		public const string SessionParameter = "SESSION";
		public const string DefaultSessionName = "Session1";

		public string Tag
		{
			get { return GetType().GetCustomAttribute<ActionAttribute>().Tag; }
		}

		/// <summary>The passphrase under which Encrypt and Decrypt protect the action's secret parameters.</summary>
		public virtual string CryptPassphrase
		{
			get { return string.Empty; }
		}

		/// <summary>Lists the errors the action's steps can stop with; the host adds none of its own here.</summary>
		public virtual void DeclareExceptions(IList<BelveNexException> exceptions)
		{
		}

		public string GetSessionName(AmlParam p)
		{
			string name = p.GetString(SessionParameter);
			return name.Length == 0 ? DefaultSessionName : name;
		}

		public void SetSessionName(AmlParam p, string name)
		{
			p.Set(SessionParameter, name);
		}

		public string Encrypt(string text)
		{
			if (string.IsNullOrEmpty(text))
				return string.Empty;
			using (Aes aes = CreateCipher())
			{
				byte[] plain = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		/// <summary>Reverses Encrypt; text that Encrypt did not make under this passphrase is a syntax error.</summary>
		public string Decrypt(string text)
		{
			if (string.IsNullOrEmpty(text))
				return string.Empty;
			try
			{
				using (Aes aes = CreateCipher())
				{
					byte[] cipher = Convert.FromBase64String(text);
					return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
				}
			}
			catch (Exception e) when (e is FormatException || e is CryptographicException)
			{
				throw new SyntaxException("A protected parameter is not encrypted for this action.");
			}
		}

		Aes CreateCipher()
		{
			Aes aes = Aes.Create();
			using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(CryptPassphrase + Tag, Encoding.UTF8.GetBytes("BelveNex.Plugins"), 1000))
			{
				aes.Key = key.GetBytes(32);
				aes.IV = key.GetBytes(16);
			}
			return aes;
		}
	}

	public abstract class ActivityInfo
	{
		/// <summary>The action the activity belongs to, set by the host when it loads the plug-in.</summary>
		public ActionInfo Action { get; set; }

		public string Id
		{
			get { return GetType().GetCustomAttribute<ActivityAttribute>().Id; }
		}

		/// <summary>The one-line text the designer shows for a step of this activity.</summary>
		public abstract string GetStepDescription(AmlParam p);
	}
}

namespace BelveNex.Resources.Plugins
{
	/// <summary>The host's texts shared by every plug-in.</summary>
	public class C
	{
		public static string EnumLabelProxyDefault { get { return "Use default proxy"; } }
		public static string EnumLabelProxyNone { get { return "No proxy"; } }
		public static string EnumLabelProxyHttp { get { return "HTTP proxy"; } }
	}
}
