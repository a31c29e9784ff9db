namespace AutoMate.Resources.Plugins.Advanced
{
    /// <summary>
    /// The resource strings of the JSON client's messages; {0} and {1} are filled by their callers.
    /// </summary>
    public static class R
    {
        /// <summary>
        /// The text is blank or not valid JSON.
        /// </summary>
        public static string Invalidjsonstring => "The JSON string is not valid.";

        /// <summary>
        /// The word put before each numbered error.
        /// </summary>
        public static string Error => "Error";

        /// <summary>
        /// {0} more errors were not listed.
        /// </summary>
        public static string ErrorJsonMoreErrors => "... and {0} more errors.";

        /// <summary>
        /// {0} the path, {1} the document's name.
        /// </summary>
        public static string ErrorJsonPathDoesNotExistInJSON => "The path '{0}' does not exist in the JSON of '{1}'.";

        /// <summary>
        /// {0} the value that is not a JSON object.
        /// </summary>
        public static string ErrorJsonNotAValidJSONObject => "'{0}' is not a valid JSON object.";

        /// <summary>
        /// {0} the value that is not a JSON array.
        /// </summary>
        public static string ErrorJsonNotAValidJSONArray => "'{0}' is not a valid JSON array.";

        /// <summary>
        /// {0} the value that is not an integer.
        /// </summary>
        public static string ErrorJsonInvalidIntegerValue => "'{0}' is not a valid integer value.";

        /// <summary>
        /// {0} the value that is not a decimal.
        /// </summary>
        public static string ErrorJsonInvalidDecimalValue => "'{0}' is not a valid decimal value.";

        /// <summary>
        /// {0} the value that is not a boolean.
        /// </summary>
        public static string ErrorJsonInvalidBooleanValue => "'{0}' is not a valid boolean value.";

        /// <summary>
        /// An integer was given no value.
        /// </summary>
        public static string ErrorJsonIntegerValuesCannotBeNull => "Integer values cannot be null.";

        /// <summary>
        /// A decimal was given no value.
        /// </summary>
        public static string ErrorJsonDecimalValuesCannotBeNull => "Decimal values cannot be null.";

        /// <summary>
        /// A boolean was given no value.
        /// </summary>
        public static string ErrorJsonBooleanValuesCannotBeNull => "Boolean values cannot be null.";

        /// <summary>
        /// {0} the path that is not valid.
        /// </summary>
        public static string InvalidJSONPath => "The JSON path '{0}' is not valid.";

        /// <summary>
        /// {0} the path that the action does not support.
        /// </summary>
        public static string UnsupportedJSONPath => "The JSON path '{0}' is not supported.";

        /// <summary>
        /// {0} the path that is not a JSON array.
        /// </summary>
        public static string InvalidJSONArrayPath => "The JSON path '{0}' is not an array.";

        /// <summary>
        /// {0} the field name that is not valid.
        /// </summary>
        public static string ErrorJsonInvalidField => "The field name '{0}' is not valid.";

        /// <summary>
        /// {0} the field name that exists already.
        /// </summary>
        public static string ErrorJsonFieldExists => "The field '{0}' already exists.";

        /// <summary>
        /// {0} the path whose value can't take a field.
        /// </summary>
        public static string ErrorJsonAddFieldToType => "A field can only be added to an object; '{0}' is not one.";

        /// <summary>
        /// {0} the index that is not in the array.
        /// </summary>
        public static string InvalidJSONArrayIndex => "The array index {0} is not valid.";
    }
}
