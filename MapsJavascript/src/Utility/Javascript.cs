using System;
using System.Text;

namespace Utility
{
	/// <summary>
	/// Base class of everything that generates javascript code.
	/// </summary>
	public abstract class Javascript
	{
        /// <summary>
        /// The generated code.
        /// </summary>
        protected StringBuilder code = new StringBuilder();

        /// <summary>
        /// Code that sets the variables named through jsnullify to null. It runs after the
        /// generated code.
        /// </summary>
        protected string cleanupCode = "";

        /// <summary>
        /// This function generates the javascript code of the object.
        /// </summary>
        public abstract void create();

        /// <summary>
        /// Protected function to add code to the generated code. The code is added as given,
        /// without a line break.
        /// </summary>
        /// <param name="s">string to add to the generated code.</param>
        protected virtual void javascript(string s)
        {
            code.Append(s);
        }

        /// <summary>
        /// Marks a javascript variable to be set to null once the generated code has run.
        /// </summary>
        /// <param name="name">name of the variable</param>
        protected void jsnullify(string name)
        {
            cleanupCode += name + " = null;\n";
        }

        /// <summary>
        /// The declarations that have to be in the global scope of the page.
        /// </summary>
        /// <returns>javascript code, empty if there are none</returns>
        public virtual string globalVariables()
        {
            return "";
        }

        /// <summary>
        /// Escapes a string so it can be put between single or double quotes in javascript.
        /// </summary>
        /// <param name="s">string to escape</param>
        /// <returns>the escaped string</returns>
        public static string escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
        }
	}
}
