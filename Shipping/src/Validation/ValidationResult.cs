namespace Shipping.Validation
{
    /// <summary>
    /// Result of a specific rule validating a domain object instance.
    /// </summary>
    public class ValidationResult
    {
        private string message;
        private MessageType messageType;

        public ValidationResult(string message, MessageType messageType)
        {
            this.message = message;
            this.messageType = messageType;
        }

        /// <summary>
        /// This will automatically set MessageType to Error.
        /// </summary>
        /// <param name="message"></param>
        public ValidationResult(string message) : this(message, MessageType.Error)
        { }

        public virtual string Message
        {
            get { return message; }
        }

        public virtual MessageType MessageType
        {
            get { return messageType; }
        }
    }
}
