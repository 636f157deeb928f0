/*
 * Builds a SOAP request envelope from a method name, method URI and a list of parameters, and
 * reads the response back into the same parameter list. The envelope text is kept in requestPacket
 * and handed to the base class; the reply body is then loaded into the ibr30df parser. The parser
 * is also queried for fault fields and for the current element. RunOperation lets only one
 * numbered operation run at a time, guarded by a lock on w. Event overrides pass base-class
 * notifications on to the ibr30k owner when one was supplied.
 */
using System;

namespace nsoftware.core
{
  internal class ibr30bc : ibr30ak
  {
    /// <summary>
    /// Zero means idle. RunOperation sets it under the lock on w and resets it in its finally
    /// block, so a second operation started meanwhile gets error 168.
    /// </summary>
    private int currentOperation = 0;
    /// <summary>
    /// 0 escapes parameter values (and ah output), 1 leaves values raw but escapes attribute text
    /// including quotes, and 2 makes ah return the whole element.
    /// </summary>
    private int valueFormat = 0;
    private string encodingStyle = SoapEncodingNamespace;
    private string header = "";
    private string methodName = "";
    private string methodUri = "";
    private string soapAction = "";
    private string requestPacket = "";
    /// <summary>
    /// Holds the request parameters added through g, but ap clears it and refills it from the
    /// response, so after a round trip it holds response elements.
    /// </summary>
    private j2cs.ibr30b parameters = new j2cs.ibr30b();
    private string methodPrefix = "m";
    private string encodingStyleAttribute = "encodingStyle";
    private ibr30df parser = null;
    private ibr30k owner = null;
    private static string DefaultEnvelopePrefix = "SOAP-ENV";
    private static string SoapEnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
    private static string SoapEncodingNamespace = "http://schemas.xmlsoap.org/soap/encoding/";

    /// <summary>
    /// The owner is set only when source is an ibr30k; otherwise every event forwarder below does
    /// nothing.
    /// </summary>
    public ibr30bc(object source, object context) : base(source, context)
    {
      if (source is ibr30k)
      {
        owner = (ibr30k)source;
      }

      base.a(0L);
      am("text/xml;charset=UTF-8");
      parser = new ibr30df(null, context);
      try
      {
        parser.e(true);
        parser.f(true);
        // A count of 0 never throws; the empty catch also absorbs any ibr30b6 raised by the parser
        // calls above.
        SetParamCount(0);
      }
      catch (ibr30b6)
      {
      }

      h(false);
    }

    public string aj()
    {
      return requestPacket;
    }

    /// <summary>
    /// For MethodNamespacePrefix and EncodingStyleNamespacePrefix, a true setting.b() returns the
    /// stored value and a false one stores setting.f(). XSubTree and RequestPacket are only
    /// answered when b() is true; otherwise they, like any other name, go to the base class.
    /// </summary>
    protected internal override string c5(ibr30gh setting)
    {
      if (setting.a("IgnoreBadAttributePrefixes") || setting.a("IgnoreBadElementPrefixes") || setting.a("CacheContent"))
      {
        return parser.c5(setting);
      }

      if (setting.a("MethodNamespacePrefix"))
      {
        if (setting.b())
        {
          return methodPrefix;
        }

        methodPrefix = setting.f();
      }
      else
      {
        if (setting.a("EncodingStyleNamespacePrefix"))
        {
          if (setting.b())
          {
            return encodingStyleAttribute;
          }

          encodingStyleAttribute = setting.f();
        }
        else
        {
          if (setting.a("XSubTree") && setting.b())
          {
            return a0();
          }

          if (setting.a("RequestPacket") && setting.b())
          {
            return aj();
          }

          return base.c5(setting);
        }
      }

      // Reached only after one of the two values handled here has been stored.
      return ibr30hn.gs;
    }

    /// <summary>
    /// Runs cy directly, without the busy check that guards the other operations.
    /// </summary>
    public void aq()
    {
      c(0);
    }

    /// <summary>
    /// Operation 2 resets the state: parser contents, parameters and content type.
    /// </summary>
    public void e()
    {
      c(2);
    }

    /// <summary>
    /// Operation 1 builds, sends and parses in one call.
    /// </summary>
    public void ax()
    {
      c(1);
    }

    public void g(string name, string value)
    {
      parameters.Add(new ibr30d5(name, value));
    }

    public void x(string action)
    {
      soapAction = (action != null) ? action : ibr30hn.gs;
    }

    /// <summary>
    /// Either setter rebuilds soapAction whenever the URI or the name is non-empty, so a value set
    /// earlier through x is overwritten. Example: URI "urn:calc" and name "Add" give
    /// "urn:calc#Add".
    /// </summary>
    public void aa(string name)
    {
      methodName = (name != null) ? name : ibr30hn.gs;
      if (methodUri.Length > 0 || methodName.Length > 0)
      {
        soapAction = methodUri + "#" + methodName;
      }
    }

    public void ab(string uri)
    {
      methodUri = (uri != null) ? uri : ibr30hn.gs;
      if (methodUri.Length > 0 || methodName.Length > 0)
      {
        soapAction = methodUri + "#" + methodName;
      }
    }

    public string a0()
    {
      return parser.z();
    }

    public j2cs.ibr30b au()
    {
      return parser.v();
    }

    /// <summary>
    /// Negative counts raise error 202; zero clears the list.
    /// </summary>
    private void SetParamCount(int count)
    {
      if (count < 0)
      {
        throw new ibr30b6(202, "SOAPParamCount must be greater than or equal to 0.");
      }

      parameters.a(count);
    }

    /// <summary>
    /// Uses the bk() body when it has bytes and falls back to a2() when it is empty, then converts
    /// the bytes to a string.
    /// </summary>
    public string av()
    {
      byte[] body = bk();
      return ibr30b3.a((body.Length != 0) ? body : a2());
    }

    public void j(int format)
    {
      valueFormat = format;
    }

    public int an()
    {
      return parser.q().a();
    }

    public bool z(string path)
    {
      return parser.h(path);
    }

    public void y(string path)
    {
      parser.n(path);
    }

    /// <summary>
    /// Any valueFormat other than 0, 1 or 2 yields an empty string.
    /// </summary>
    public string ah()
    {
      string result = "";
      switch (valueFormat)
      {
        case 0:

          result = EscapeXml(parser.n(), false);
          break;
        case 1:

          result = parser.n();
          break;
        case 2:

          result = ay();
          break;
      }

      return result;
    }

    public string ac(string name)
    {
      return parser.j(name);
    }

    public int aw()
    {
      return parser.y();
    }

    public string h(int index)
    {
      return parser.b(index);
    }

    public string i(int index)
    {
      return parser.c(index);
    }

    /// <summary>
    /// Wraps the current element's text in tags named by parser.r(), without escaping; empty text
    /// gives a self-closed tag such as "&lt;x/&gt;".
    /// </summary>
    public string ay()
    {
      if (parser.n().Length > 0)
      {
        string[] parts = new string[7];
        parts[0] = "<";
        parts[1] = parser.r();
        parts[2] = ">";
        parts[3] = parser.n();
        parts[4] = "</";
        parts[5] = parser.r();
        parts[6] = ">";
        return string.Concat(parts);
      }
      else
      {
        return "<" + parser.r() + "/>";
      }
    }

    public void c(int operation)
    {
      RunOperation(operation);
    }

    /// <summary>
    /// Example: "a&lt;b&amp;\"c" with escapeQuotes false becomes "a&amp;lt;b&amp;amp;\"c"; with
    /// true the quote becomes "&amp;quot;".
    /// </summary>
    private static string EscapeXml(string text, bool escapeQuotes)
    {
      j2cs.ibr30j buffer = new j2cs.ibr30j();
      for (int index = 0; index < text.Length; index++)
      {
        char ch = text[index];
        switch (ch)
        {
          case '<':
            buffer.a("&lt;");
            break;
          case '>':
            buffer.a("&gt;");
            break;
          case '&':
            buffer.a("&amp;");
            break;
          case '"':
            if (escapeQuotes)
            {
              buffer.a("&quot;");
            }
            else
            {
              buffer.a(ch);
            }

            break;
          default:
            buffer.a(ch);
            break;
        }
      }

      return buffer.a();
    }

    /// <summary>
    /// Operation 0 bypasses the lock and busy flag entirely. Any other code first claims the busy
    /// flag under w and calls s(), so an unknown code still claims and releases the flag but does
    /// nothing.
    /// </summary>
    private void RunOperation(int operation)
    {
      if (operation == 0)
      {
        cy();
      }
      else
      {
        lock (w)
        {
          if (currentOperation != 0)
          {
            throw new ibr30b6(168, "Busy performing current operation.");
          }

          s();
          currentOperation = operation;
        }

        try
        {
          try
          {
            switch (operation)
            {
              // The request must be built before base.c(2) runs, and the response is parsed only
              // afterwards.
              case 1:

                @as();
                base.c(2);
                ap();
                break;
              case 2:

                a(ibr30hn.gr);
                parser.o();
                SetParamCount(0);
                base.c(4);
                am("text/xml;charset=UTF-8");
                break;
              case 3:

                @as();
                break;
              case 4:

                base.c(2);
                a(ibr30hn.gr);
                break;
              case 5:

                ap();
                break;
            }
          }
          catch (ibr30b6 error)
          {
            // When bc() contains "xml", the reply is still parsed so its content is loaded into
            // the parser before d reports the original error.
            a(ibr30hn.gr);
            if (bc().IndexOf("xml") > -1)
            {
              ap();
            }

            d(error);
          }
        }
        finally
        {
          // The flag is cleared even when an operation throws; b9() runs only when t reports code
          // 201, and c7() runs whenever t is set.
          lock (w)
          {
            currentOperation = 0;
            if (t != null)
            {
              if (t.a() == 201)
              {
                b9();
              }

              c7();
            }
          }
        }
      }
    }

    /// <summary>
    /// An empty soapAction still sends the header, as "SOAPAction: " with nothing after it.
    /// </summary>
    protected internal override void g(j2cs.ibr30j headers)
    {
      headers.a("SOAPAction: " + soapAction + "\r\n");
    }

    /// <summary>
    /// Reuses the prefix that the parser's namespace list binds to the SOAP envelope namespace, and
    /// falls back to "SOAP-ENV" when none matches.
    /// </summary>
    private string GetEnvelopePrefix()
    {
      for (int index = 0; index < au().a(); index++)
      {
        ibr30ax ns = (ibr30ax)au().d(index);
        if (ibr30b3.c(SoapEnvelopeNamespace, ns.b()))
        {
          return ns.a();
        }
      }

      return DefaultEnvelopePrefix;
    }

    /// <summary>
    /// Requires both a method name (error 171) and a method URI (error 172) before anything is
    /// written.
    /// </summary>
    protected internal void @as()
    {
      if (methodName.Length == 0)
      {
        throw new ibr30b6(171, "No method name. Please specify a valid MethodName.");
      }

      if (methodUri.Length == 0)
      {
        throw new ibr30b6(172, "No method URI. Please specify a valid MethodURI.");
      }

      string prefix = GetEnvelopePrefix();
      string envelopeNamespace = SoapEnvelopeNamespace;
      j2cs.ibr30j packet = new j2cs.ibr30j();
      packet.a("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
      packet.a("<" + prefix + ":Envelope xmlns:" + prefix + "=\"" + envelopeNamespace + "\"");
      if (encodingStyle.Length > 0)
      {
        packet.a(" " + prefix + ":" + encodingStyleAttribute + "=\"" + encodingStyle + "\"");
      }

      // Declarations for which ns.a(SoapEnvelopeNamespace) holds are skipped, because the envelope
      // namespace has already been declared on the root element.
      for (int index = 0; index < parser.u(); index++)
      {
        ibr30ax ns = parser.e(index);
        if (!ns.a(SoapEnvelopeNamespace))
        {
          packet.a(" xmlns:" + ns.a() + "=\"" + ns.b() + "\"");
        }
      }

      packet.a(">");
      if (header.Length > 0)
      {
        packet.a("<" + prefix + ":Header>" + header + "</" + prefix + ":Header>");
      }

      packet.a("<" + prefix + ":Body><");
      if (methodPrefix.Length > 0)
      {
        packet.a(methodPrefix + ":");
      }

      packet.a(methodName);
      if (methodUri.Length > 0)
      {
        packet.a("");
        if (methodPrefix.Length > 0)
        {
          packet.a(":" + methodPrefix);
        }

        packet.a("=\"" + methodUri + "\"");
      }

      packet.a(">");
      // Null entries are skipped, and a null name, value or attribute string becomes empty.
      // Example with valueFormat 0: name "x", value "1<2", no attributes writes "<x>1&lt;2</x>".
      for (int index = 0; index < parameters.a(); index++)
      {
        ibr30d5 param = (ibr30d5)parameters.b(index);
        if (param == null)
        {
          continue;
        }

        string name = param.c();
        if (name == null)
        {
          name = "";
        }

        string value = param.a();
        if (value == null)
        {
          value = "";
        }
        else
        {
          if (valueFormat == 0)
          {
            value = EscapeXml(value, false);
          }
        }

        string attributes = param.b();
        if (attributes == null)
        {
          attributes = "";
        }
        else
        {
          if (attributes.Length > 0)
          {
            if (valueFormat == 1)
            {
              attributes = EscapeXml(attributes, true);
            }

            attributes = " " + attributes;
          }
        }

        packet.a("<" + name + attributes + ">" + value);
        packet.a("</" + name + ">");
      }

      if (methodPrefix.Length > 0)
      {
        packet.a("</" + methodPrefix + ":");
      }
      else
      {
        packet.a("</");
      }

      packet.a(methodName + "></" + prefix + ":Body>");
      packet.a("</" + prefix + ":Envelope>");
      // requestPacket keeps the text for aj and the RequestPacket setting; the converted bytes go
      // to the base class.
      requestPacket = packet.a();
      a(ibr30b3.d(requestPacket));
    }

    protected internal void az()
    {
      parser.a(av(), false);
    }

    /// <summary>
    /// A Fault element under the Body is left selected in the parser and raises error 173, so the
    /// fault getters can read it.
    /// </summary>
    protected internal void ap()
    {
      az();
      if (parser.h("/Envelope/Body/Fault"))
      {
        parser.n("/Envelope/Body/Fault");
        throw new ibr30b6(173, "SOAP Fault. See the FaultCode or FaultString property for details.");
      }

      SetParamCount(0);
      parser.n("/Envelope/Body/[1]");
      int count = parser.q().a();
      // Child positions in parser paths are 1-based, so the loop runs from 1 to count inclusive.
      for (int index = 1; index <= count; index++)
      {
        parser.n("/Envelope/Body/[1]/[" + index + "]");
        j2cs.ibr30j attributes = new j2cs.ibr30j();
        bool first = true;
        // Attributes are joined as name="value" separated by single spaces, e.g. a="1" b="2", and
        // their values are not escaped.
        for (int attributeIndex = 0; attributeIndex < parser.rj.a(); attributeIndex++)
        {
          if (!first)
          {
            attributes.a(' ');
          }

          ibr30gu attribute = (ibr30gu)parser.rj.b(attributeIndex);
          attributes.a(attribute.c()).a("=\"").a(attribute.a()).a("\"");
          first = false;
        }

        parameters.Add(new ibr30d5(parser.r(), parser.n(), attributes.a()));
      }
    }

    /// <summary>
    /// Each fault getter moves the parser's current position to the element it reads, which affects
    /// later calls to ah, ay and an.
    /// </summary>
    public string a1()
    {
      if (parser.h("/Envelope/Body/Fault/faultcode"))
      {
        parser.n("/Envelope/Body/Fault/faultcode");
        return parser.n();
      }

      return "";
    }

    public string at()
    {
      if (parser.h(""))
      {
        parser.n("");
        return parser.n();
      }

      return "";
    }

    public string ao()
    {
      if (parser.h("/Envelope/Body/Fault/detail/errorcode"))
      {
        parser.n("/Envelope/Body/Fault/detail/errorcode");
        return parser.n();
      }

      return "";
    }

    public string al()
    {
      if (parser.h("/Envelope/Body/Fault/detail/errorstring"))
      {
        parser.n("/Envelope/Body/Fault/detail/errorstring");
        return parser.n();
      }

      return "";
    }

    /// <summary>
    /// Every forwarder below is a no-op without an owner; h drops its last argument.
    /// </summary>
    public override void c6(int code, string text)
    {
      if (owner != null) owner.a(code, text);
    }

    public override void h(string text, int code, string detail, string extra)
    {
      if (owner != null) owner.a(text, code, detail);
    }

    public override void i(string text, bool[] flags)
    {
      if (owner != null) owner.a(text, flags);
    }

    public override void c7(int code, string text)
    {
      base.c7(code, text);
      if (owner != null)
      {
        owner.b(code, text);
      }
    }

    public override void j(string name, string value)
    {
      if (owner != null) owner.a(name, value);
    }

    public override void k(string first, string second, string third, string fourth, string fifth, bool flag)
    {
      if (owner != null) owner.a(first, second, third, fourth, fifth, flag);
    }

    public override void da(int direction)
    {
      if (direction == 1)
      {
        if (owner != null) owner.a(direction);
      }
    }

    /// <summary>
    /// Only direction 1 is forwarded, and the owner receives nr[direction].a(position) rather than
    /// the data argument.
    /// </summary>
    public override void db(int direction, long position, byte[] data)
    {
      if (direction == 1)
      {
        if (owner != null) owner.a(direction, position, nr[direction].a(position));
      }
    }

    public override void c8(int direction)
    {
      if (direction == 1)
      {
        if (owner != null) owner.b(direction);
      }
    }

    public override void c9(int code, string text)
    {
      if (owner != null) owner.c(code, text);
    }
  }
}
