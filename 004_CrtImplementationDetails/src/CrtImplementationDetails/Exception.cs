/*
 * Defines a serializable exception in this namespace that adds no state of its own: each
 * constructor passes its message, inner exception or serialization data straight to
 * System.Exception.
 */
using System;

using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    [Serializable]
    class Exception : System.Exception
    {
        protected Exception(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public Exception(string message, System.Exception innerException) : base(message, innerException) { }

        public Exception(string message) : base(message) { }
    }
}
