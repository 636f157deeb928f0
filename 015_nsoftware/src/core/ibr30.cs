/*
 * Declares internal contracts with no implementation: event sinks whose Fire methods an
 * implementer receives, a length source, settings made of text, three numbers, three flags and an
 * owner, and holders that give out ibr30c6 contexts. What each call does is left entirely to the
 * implementing types.
 */
namespace nsoftware.core
{
    /// <summary>
    /// Returns a long, so lengths beyond the int range fit.
    /// </summary>
    internal interface ILengthSource
    {
        long GetLength();
    }
    
    /// <summary>
    /// Text, the three numbers and the owner each have a setter and a getter, while the three flags
    /// can only be read through this interface.
    /// </summary>
    internal interface ISettings
    {
		
		void SetText(string value);
		string GetText();
			
		void SetFirstNumber(int value);
		int GetFirstNumber();
		
		void SetSecondNumber(int value);
		int GetSecondNumber();
		
		void SetThirdNumber(int value);
		int GetThirdNumber();

		bool IsFirstFlagSet();

		bool IsSecondFlagSet();

		bool IsThirdFlagSet();

		void SetOwner(ibr30f value);
		ibr30f GetOwner();
		
	}
	
	internal interface IEventSink
	{
		
		void FireStatus(string message);
		/// <summary>
		/// accept is an array, so an implementer can write into its elements and the caller can
		/// read them once the call returns.
		/// </summary>
		void FireCertificate(byte[] certificate, string subject, string issuer, string status, bool[] accept);
	    
	}
	
	internal interface IItemEventSink : IEventSink
	{
	    
	    /// <summary>
	    /// The FireItem overloads differ only in parameter count and types: a call with two strings
	    /// binds to the two-string form, and one with an int then a string binds to the
	    /// code-and-text form.
	    /// </summary>
	    void FireItem(string first, string second, string third, bool fourth, string fifth);
	    
	    void FireItem(string first, string second, string third, string fourth, string fifth);
	    
	    void FireItem(string first, string second, string third, string fourth, int fifth);
	    
	    void FireItem(string first, int second, int third, string fourth, string fifth, string sixth, string seventh, int eighth, string ninth);
	    
	    void FireItem(string first, string second, string third, string fourth);
	    
	    void FireItem(string first, string second);
	    
	    void FireItem(int code, string text);
	}
	
	internal interface IStatusSink
	{
	    
	    void FireStatus(int code);
	}
	
	internal interface IErrorEventSink : IEventSink
	{
	    void FireError(int code, string description);
	}
	
	/// <summary>
	/// Unlike most sinks here, this one does not extend IEventSink, so it declares its own
	/// FireError.
	/// </summary>
	internal interface IDataEventSink
	{
	    
	    void FireData(byte[] data, string first, string second, string third, int fourth, int fifth);
	    
	    void FireDataCheck(byte[] data, string first, string second, string third, bool fourth);
	    
	    void FireError(int code, string description);
	    
	    void FireMessage(string message);
	}
	
	internal interface IUploadEventSink : IEventSink
	{
	    
	    void FireEntry(string first, string second, string third, long size, string fifth, string sixth);
	    
	    void FireHeader(int code, string text);
	    
	    void FireLog(int level, string message);
	    
	    void FireDetails(string first, string second, string third, string fourth, string fifth, string sixth, string seventh, bool eighth);
	    
	    void FireStartTransfer(int direction);
	    
	    void FireError(int code, string description);
	    
	    void FireEndTransfer(int direction);

	    void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	}
	
	/// <summary>
	/// Combines ibr30eh and ibr30x and adds a single context getter.
	/// </summary>
	internal interface IContextOwner : ibr30eh, ibr30x
	{
        
		ibr30c6 GetContext();

	}

	/// <summary>
	/// Extends ibr30ex with six separate context getters rather than one indexed getter.
	/// </summary>
	internal interface IContextGroup : ibr30ex
	{
		
		ibr30c6 GetFirstContext();
	    ibr30c6 GetSecondContext();
	    ibr30c6 GetThirdContext();
        ibr30c6 GetFourthContext();
        ibr30c6 GetFifthContext();
        ibr30c6 GetSixthContext();
    }
	
	internal interface ITransferEventSink
	{
		
		void FireHeader(int code, string text);
	    void FireEntry(string first, int second, string third);
	    void FireLog(int level, string message);
	    void FireStartTransfer(int direction);
	    void FireError(int code, string description);
	    void FireItem(string first, string second);
	    /// <summary>
	    /// flags, like accept in IEventSink, is an array whose elements an implementer can set for
	    /// the caller to read.
	    /// </summary>
	    void FireCheck(string text, bool[] flags);
	    void FireDetails(string first, string second, string third, string fourth, string fifth, bool sixth);
	    void FireSecondEntry(string first, int second, string third);
	    void FireEndTransfer(int direction);

	    void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	}
}
