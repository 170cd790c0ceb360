using System;

namespace Utility
{
	/// <summary>
	/// Represents a Javascript object that is held in its own javascript variable.
	/// </summary>
	public abstract class JavascriptObject : Javascript
	{
        /// <summary>
        /// Counts the variable names given out, so every object gets its own name.
        /// </summary>
        private static int count;

        /// <summary>
        /// The name of the javascript variable of this object.
        /// </summary>
        private string name;

        /// <summary>
        /// Returns the name of the javascript variable of this object. The name is given on the
        /// first call and stays the same afterwards.
        /// </summary>
        /// <returns>the variable name</returns>
        public string getName()
        {
            if(name == null)
                name = GetType().Name.ToLower() + "_" + (++count);

            return name;
        }

        /// <summary>
        /// Override the ToString method to return the generated javascript, followed by the
        /// code that sets the variables named through jsnullify to null.
        /// </summary>
        /// <returns>the javascript string</returns>
        override public String ToString()
        {
            code.Length = 0;
            cleanupCode = "";
            create();

            return code + cleanupCode;
        }
	}
}
