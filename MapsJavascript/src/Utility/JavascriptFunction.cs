using System;

namespace Utility
{
	/// <summary>
	/// Represents a Javascript function.
	/// </summary>
	public abstract class JavascriptFunction : Javascript
	{
        /// <summary>
        /// The name of the function.
        /// </summary>
        protected string name;

        /// <summary>
        /// Whether the functions body is surrounded by the 'function name() { }' code. If false
        /// this is the case. If true, just the functions body is returned.
        /// </summary>
        protected bool inline;

        /// <summary>
        /// The paramaters of the function.
        /// </summary>
        protected string[] parameters;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public JavascriptFunction() {
            name = "";
            // An unnamed function is inline: ToString returns only the body, with no function
            // wrapper.
            inline = true;
        }

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="name">name of the function</param>
        public JavascriptFunction(string name) {
            this.name = name;
            inline = false;
        }

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="name">name of the javascript function</param>
        /// <param name="parameters">the arguments to the javascript function</param>
        public JavascriptFunction(string name, string[] parameters) {
            this.name = name;
            inline = false;
            this.parameters = parameters;
        }

        /// <summary>
        /// Protected function to add code to the javascript generated_code.
        /// </summary>
        /// <param name="s">string to add to the generated code.</param>
        override protected void javascript(string s)
        {
            code.Append(s + "\n");
        }

        /// <summary>
        /// Override the ToString method to return the generated javascript.
        /// </summary>
        /// <returns>the javascript string</returns>
        override public String ToString()
        {
            // create() appends to the shared buffer on every call, so calling ToString twice
            // repeats the generated body.
            create();

            string s = code.ToString();

            // cleanupCode is appended only in the wrapped form, so inline functions never emit it.
            // A null parameter list becomes an empty argument list.
            if(!inline)
                s = "function " + this.name + "(" + Utility.Util.implode(this.parameters ?? new string[0]) + ") {\n" + code + cleanupCode + "}\n";

            return s;
        }
	}
}
