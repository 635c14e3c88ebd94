namespace TelleRen
{
    /// <summary>Represents the different types on notifcations.</summary>
    public enum NotificationType
    {
        /// <summary>A debug notification message.</summary>
        Debug = 0,
        
        /// <summary>An error notification message.</summary>
        Error = 1,
        
        /// <summary>A success notification message.</summary>
        Success = 2,
        
        /// <summary>A general information notification message.</summary>
        Info = 3,
        
        /// <summary>A warning notification message.</summary>
        Warning = 4
    }
    
    /// <summary>Represents a state the client handlers may be in.</summary>
    public enum State
    {
        /// <summary>The handler is starting up.</summary>
        Starting = 0,
        
        /// <summary>The handler is currently looping with an interval.</summary>
        Looping = 1,
        
        /// <summary>The handler is ending/has ended.</summary>
        Ended = 2
    }
    
    /// <summary>Represents an account type.</summary>
    public enum AccountType
    {
        /// <summary>
        /// Numbering starts at 1, so a default or unset AccountType holds 0, which matches none of
        /// these members and should be checked for before use.
        /// </summary>
        Bank = 1,
        /// <summary>
        /// A cash account; the explicit values stay fixed even if members are reordered.
        /// </summary>
        Cash = 2,
        
        /// <summary>Dirty/Black/Marked Money.</summary>
        Dirty = 3
    }
}
