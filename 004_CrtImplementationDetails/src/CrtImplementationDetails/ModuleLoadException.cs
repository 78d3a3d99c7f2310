/*
 * A serializable exception that hands message, inner exception and serialized state straight to
 * System.Exception. ModuleLoadExceptionHandlerException derives from it to carry a second, nested
 * failure beside the first.
 */
using System;

using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    [Serializable]
    class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Fixed message text, ending in a newline, for a failure that followed the first one while
        /// a C++ module was loading.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException) { }

        public ModuleLoadException(string message) : base(message) { }
    }
}
