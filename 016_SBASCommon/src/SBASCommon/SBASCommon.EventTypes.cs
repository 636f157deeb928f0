using SBMIME;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SBASCommon
{   
    #region Event Handler types
    
    /// <summary>
    /// Represents the method which is called when the user needs to check the message before are performed all required operations on it.
    /// </summary>
    /// <param name="Sender">Sender of this event</param>
    /// <param name="Signer">Associated Signer object</param>
    public delegate void TSBASMessageSignEvent(object Sender, TElASMessageSigner Signer);


    /// <summary>
    /// Represents the method which is called when some error has appeared while processing a message.
    /// </summary>
    /// <param name="Sender">Sender of this event</param>
    /// <param name="Code">Error code</param>
    /// <param name="Description">Error description</param>
    /// <param name="Critical">Determines if the processing of the message could not be completed because of this error</param>
    /// <param name="Modifier">Message disposition modifier</param>
    /// <param name="ReportTag">Tag to include in the disposition notitification</param>
    /// <param name="Ignore">Determines if the status of the message must be changed</param>
    public delegate void TSBASMessageErrorEvent(object Sender, int Code, string Description, bool Critical, ref TSBASDispositionModifier Modifier, ref string ReportTag, ref bool Ignore);

    /// <summary>
    /// Represents the method which is called when the message is received, but before any processing is applied.
    /// The user must select the result decryptor based on the result of this event.
    /// </summary>
    /// <param name="Sender">Sender of this event</param>
    /// <param name="Decryptor">Associated Decryptor object</param>
    public delegate void TSBASMessageDecryptEvent(object Sender, TElASMessageDecryptor Decryptor);

    /// <summary>
    /// Represents the method which is called when a decrypted signed message has been received.
    /// The user must manually verify this type of message before or inside this event.
    /// </summary>
    /// <param name="Sender">Sender of this event</param>
    /// <param name="Verifier">Associated Verifier object</param>
    public delegate void TSBASMessageVerifyEvent(object Sender, TElASMessageVerifier Verifier);

    /// <summary>
    /// Represents the method which is called when the data is open to store internal data. If the user does not assign 
    /// the stream to the provided variables, AS message component assumes using the file path variables.
    /// </summary>
    /// <param name="Sender">Sender of this event</param>
    /// <param name="Stream">Stream to store data</param>
    /// <param name="FreeOnFinish">Determines if the stream must be freed by AS component</param>
    public delegate void TSBASStreamRequestEvent(object Sender, out Stream Stream, out bool FreeOnFinish);

    /// <summary>
    /// Represents the method which is called when the internal parts of the message modified.
    /// </summary>
    /// <param name="Sender">Sender of this event</param>
    /// <param name="Stream">Stream to release</param>
    public delegate void TSBASStreamReleaseEvent(object Sender, Stream Stream);

    /// <summary>
    /// Represents the method which is called when an error has occured while receiving disposition notification.
    /// </summary>
    /// <param name="Sender">Sender of this event</param>
    /// <param name="Code">Error code</param>
    /// <param name="Message">Error message</param>
    /// <param name="Critical">Determines if the error is critical</param>
    /// <param name="Ignore">Determines if the message is sent normally</param>
    public delegate void TSBASReceiptErrorEvent(object Sender, int Code, string Message, bool Critical, ref bool Ignore);


    public delegate void TSBASProcessingStepStart(object Sender, TSBASMessageProcessingStep Step, bool ProgressAvailable);

   
    /// <summary>
    /// Represents the method which is called when internal identifiers are parsed.
    /// </summary>
    /// <param name="Sender">Sender of this event</param>
    /// <param name="Header">Header parsed from the identifier</param>
    /// <param name="Scopes">Category of the identifier</param>
    public delegate void TSBASHeaderEvent(object Sender, TElMessageHeader Header, ushort Scopes);

    /// <summary>
    /// Represents the method which is called when an error occurs during message transfer.
    /// </summary>
    /// <param name="Sender">Sender of this event</param>
    /// <param name="Code">Error code</param>
    /// <param name="Description">Error description</param>
    /// <param name="Critical">Determines if the processing of the message could not be completed because of this error</param>
    /// <param name="Modifier">Message disposition modifier</param>
    public delegate void TSBASErrorNotifyEvent(object Sender, int Code, string Description, bool Critical, TSBASDispositionModifier Modifier);

    #endregion

}
