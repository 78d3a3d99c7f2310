/*
 * Extends ModuleLoadException with a second exception kept beside the usual inner one, so two
 * failures can be reported together. The nested exception is written to serialization data and
 * read back under the same key. ToString lays both exceptions out in one framed text block.
 */
using System;

using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    [Serializable]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders: {0} is the type, {1} the message, {2} the inner exception text and {3} the
        /// nested exception text. Each exception section sits between its own start and end marker
        /// lines.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private System.Exception _nestedException;
        protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData, or deserialization cannot find
            // the value.
            this.NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
            : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        public System.Exception NestedException
        {
            get
            {
                return this._nestedException;
            }
            set
            {
                this._nestedException = value;
            }
        }
        public override string ToString()
        {
            string message;
            string str2;
            if (base.InnerException != null)
            {
                message = base.InnerException.ToString();
            }
            else
            {
                message = string.Empty;
            }
            if (this.NestedException != null)
            {
                str2 = this.NestedException.ToString();
            }
            else
            {
                str2 = string.Empty;
            }
            // A null message, inner exception or nested exception becomes an empty string, so the
            // frame is always printed. For example, with no nested exception that section shows
            // only its two marker lines with an empty line between them.
            return string.Format(formatString, new object[] { base.GetType(), (base.Message != null) ? base.Message : string.Empty, (message != null) ? message : string.Empty, (str2 != null) ? str2 : string.Empty });
        }
        [System.Security.SecurityCritical]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Stored with declared type System.Exception so the serialization constructor can read
            // it back as that same type.
            info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
        }
    }
}
