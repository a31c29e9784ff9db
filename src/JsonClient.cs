using AutoMate.Constructs.v11.Json;
using AutoMate.Resources.Plugins.Advanced;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace AutoMate.ActionPlugin
{
    /// <summary>
    /// A client that manages JSON objects.
    /// </summary>
    public class JsonClient : IJsonClient, IDisposable
    {
        /// <summary>
        /// Parses the given JSON string and creates the JSON client object
        /// </summary>
        /// <param name="jsonString">JSON string to parse</param>
        public JsonClient(string jsonString)
        {
            // Null, empty or whitespace-only input is rejected before parsing with the same
            // message as malformed JSON.
            if (string.IsNullOrWhiteSpace(jsonString))
            {
                throw new ArgumentException(R.Invalidjsonstring);
            }

            this.OriginalJsonString = jsonString;

            try
            {
                // Any JSON value is accepted as root, including a bare scalar such as 42 or "x".
                this.ClientJToken = JToken.Parse(jsonString);
            }
            catch (JsonReaderException)
            {
                // The parser exception is swapped for an ArgumentException carrying only the
                // resource message, so its position detail is lost.
                throw new ArgumentException(R.Invalidjsonstring);
            }
        }

        /// <summary>
        /// Gets the JToken object of the client
        /// </summary>
        public JToken ClientJToken { get; private set; }

        /// <summary>
        /// Gets or sets object name for Error messages (generally filename)
        /// </summary>
        public string ObjectName { get; set; }

        /// <summary>
        /// Gets the JSON string the client was created from
        /// </summary>
        public string OriginalJsonString { get; private set; }

        /// <summary>
        /// Gets all values at a path, and optionally fills a datatable with the data retuned.
        /// </summary>
        /// <param name="path">JSON path to parse</param>
        /// <param name="datatable">Optional DataTable to fill</param>
        /// <returns>A string representation of the value at the path</returns>
        public string GetValues(string path, DataTable datatable)
        {
            string str = string.Empty;

            // With errorWhenNoMatch true, a path that selects nothing throws rather than returning
            // null, so the null check below only covers paths that match.
            JToken jToken = this.ClientJToken.SelectToken(path, true);
            if (jToken != null)
            {
                str = this.GetValues(jToken, datatable);
            }

            return str;
        }

        /// <summary>
        /// Recursive values method
        /// </summary>
        /// <param name="jToken">The current token object to enumerate</param>
        /// <param name="table">datatable to fill</param>
        /// <returns>Coverted values based on Type</returns>
        private string GetValues(JToken jToken, DataTable table = null)
        {
            string ret = string.Empty;
            if (jToken != null)
            {
                switch (jToken.Type)
                {
                    case JTokenType.None:
                        // Do nothing.
                        break;
                    case JTokenType.Object:
                    case JTokenType.Array:
                        // An empty object or array yields an empty string, not "{}" or "[]".
                        if (jToken.HasValues)
                        {
                            ret = jToken.ToString();
                        }
                        break;
                    case JTokenType.Property:
                        // A property yields the text of its value, not the name and value pair.
                        ret = ((JProperty)jToken).Value.ToString();
                        break;
                    case JTokenType.Constructor:
                    case JTokenType.Comment:
                    case JTokenType.Integer:
                    case JTokenType.Float:
                    case JTokenType.String:
                    case JTokenType.Boolean:
                    case JTokenType.Undefined:
                    case JTokenType.Date:
                    case JTokenType.Raw:
                    case JTokenType.Bytes:
                    case JTokenType.Guid:
                    case JTokenType.Uri:
                    case JTokenType.TimeSpan:
                        ret = jToken.ToString();
                        break;
                    case JTokenType.Null:
                        ret = string.Empty;
                        break;
                }
            }

            // The table is filled even when jToken is null; FillDataTable then fails on
            // jToken.HasValues.
            if (table != null)
            {
                this.FillDataTable(jToken, table);
            }

            return ret;
        }

        /// <summary>
        /// Reccursive Fill Datatable
        /// </summary>
        /// <param name="jToken">Current token object</param>
        /// <param name="table">datatable to fill</param>
        private void FillDataTable(JToken jToken, DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("JSON Fill DataTable is null");
            }

            // Create a temp List<string> to get all data from the token
            var row = new List<string>();
            // A container fills one row, adding one column per child: array children are named by
            // index ("0", "1", ...), properties by name, anything else "Value".
            if (jToken.HasValues)
            {
                foreach (var item in jToken.Children())
                {
                    var columnName = "Value";
                    var parent = item.Parent as JArray;
                    if (parent != null)
                    {
                        columnName = String.Format("{0}", parent.IndexOf(item));
                    }
                    else
                    {
                        JProperty prop = item as JProperty;
                        if (prop != null)
                        {
                            columnName = prop.Name;
                        }
                    }

                    // Columns are added without checking for existing ones, so filling a table
                    // that already has a column of the same name throws from DataTable.
                    table.Columns.Add(columnName, typeof(string));

                    // Get the column value
                    row.Add(this.GetValues(item));
                }

                // The row values line up with the columns only because each child added one column
                // and one value, in the same order.
                table.Rows.Add(row.ToArray());
            }
            else
            {
                // A leaf token gives a one-column, one-row table; the column is named after its
                // array index, its property name, or "Value".
                var columnName = "Value";

                var parent = jToken.Parent as JArray;
                if (parent != null)
                {
                    columnName = String.Format("{0}", parent.IndexOf(jToken));
                }
                else
                {
                    JProperty prop = jToken as JProperty;
                    if (prop != null)
                    {
                        columnName = prop.Name;
                    }
                }

                table.Columns.Add(columnName, typeof(string));
                table.Rows.Add(new object[] { this.GetValues(jToken) });
            }

        }

        /// <summary>
        /// Sets all values in a path dictonary - first checks each one will parse before trying again
        /// </summary>
        /// <param name="pathNvalues">A List of paths and their corresponding values</param>
        /// <param name="maxErrorsToGenerate">Maximum number of errors to show in the exception</param>
        public void SetValues(List<KeyValuePair<string, string>> pathNvalues, int maxErrorsToGenerate)
        {
            // Runs in two passes: the pairs are first tried in order on one deep clone, and the
            // document is changed only if no pair failed, so a single bad pair leaves it untouched.
            JToken document = this.ClientJToken;
            this.ClientJToken = document.DeepClone();
            int errors = 0;

            StringBuilder sb = new StringBuilder();
            string remainingMessage = string.Empty;

            foreach (var pair in pathNvalues)
            {
                try
                {
                    SetValue(pair.Key, pair.Value);
                }
                catch (Exception ex)
                {
                    // Only the first maxErrorsToGenerate messages are written in full; the next
                    // one is held back in remainingMessage.
                    if (errors < maxErrorsToGenerate)
                    {
                        if (errors > 0)
                            sb.Append("\n");

                        sb.AppendFormat(R.Error + " {0}: {1}", errors + 1, ex.Message);
                    }
                    else if (errors == maxErrorsToGenerate)
                        remainingMessage = "\n" + R.Error + " " + (errors + 1).ToString() + ": " + ex.Message;

                    errors++;
                }
            }
            this.ClientJToken = document;
            // With max 3 and 4 failures, remainingErrors is 1 and the held-back fourth message is
            // shown; with 6 failures it is 3 and the "more errors" count is used instead.
            int remainingErrors = errors - maxErrorsToGenerate;
            if (remainingErrors > 1)
                sb.Append("\n" + String.Format(R.ErrorJsonMoreErrors, remainingErrors));
            else if (remainingErrors == 1)
                sb.Append(remainingMessage);

            if (errors > 0)
                throw new ArgumentException(sb.ToString());

            //Actually set the values
            foreach (var pair in pathNvalues)
            {
                // The pairs are applied in list order; a later pair whose path falls under an
                // earlier one sees the already replaced value.
                SetValue(pair.Key, pair.Value, ForSimulation: false);
            }
        }

        /// <summary>
        /// Sets a single value based on a path - if it fails an exception is thrown
        /// </summary>
        /// <param name="path">The path to set</param>
        /// <param name="value">The value to set with</param>
        /// <param name="ForSimulation">Whether it is a simulation or not.</param>
        public void SetValue(string path, string value, bool ForSimulation = false)
        {
            JToken jToken;

            // For simulation the path is resolved on a fresh deep clone each call, so the replace
            // happens on a throwaway copy and the real document is left as it is.
            if (ForSimulation)
                jToken = ClientJToken.DeepClone().SelectToken(path);
            else
                jToken = ClientJToken.SelectToken(path);

            if (jToken == null)
                throw new ArgumentException(String.Format(R.ErrorJsonPathDoesNotExistInJSON, path, ObjectName));

            // A null value always becomes JSON null, whatever the token's current type, so the
            // per-type null checks below are never reached.
            if (value == null)
            {
                jToken.Replace(JValue.CreateNull());
            }
            else
            {
                switch (jToken.Type)
                {
                    case JTokenType.None:
                        break;

                    case JTokenType.Object:
                        // A blank value empties an object to {}; any other value must itself parse
                        // as a JSON object.
                        if (string.IsNullOrWhiteSpace(value))
                            jToken.Replace(JObject.Parse("{}"));
                        else
                        {
                            try
                            {
                                jToken.Replace(JObject.Parse(value));
                            }
                            catch
                            {
                                throw new ArgumentException(String.Format(R.ErrorJsonNotAValidJSONObject, value));
                            }
                        }
                        break;

                    case JTokenType.Array:
                        // A blank value empties an array to []; any other value must itself parse
                        // as a JSON array.
                        if (string.IsNullOrWhiteSpace(value))
                            jToken.Replace(JArray.Parse("[]"));
                        else
                        {
                            try
                            {
                                jToken.Replace(JArray.Parse(value));
                            }
                            catch
                            {
                                throw new ArgumentException(string.Format(R.ErrorJsonNotAValidJSONArray, value));
                            }
                        }
                        break;

                    case JTokenType.Constructor:
                    case JTokenType.Property:
                    case JTokenType.Comment:
                        break;

                    case JTokenType.Integer:
                        if (value == null)
                            throw new ArgumentException(R.ErrorJsonIntegerValuesCannotBeNull);

                        try
                        {
                            // Integer tokens take the value through Convert.ToInt64, so it must
                            // fit 64 bits; "3.5" or an out-of-range number is reported as invalid.
                            jToken.Replace(Convert.ToInt64(value));
                        }
                        catch
                        {
                            throw new ArgumentException(String.Format(R.ErrorJsonInvalidIntegerValue, value));
                        }
                        break;

                    case JTokenType.Float:
                        if (value == null)
                            throw new ArgumentException(R.ErrorJsonDecimalValuesCannotBeNull);

                        try
                        {
                            // Parsing uses invariant culture without thousands separators, so "1.5"
                            // is accepted and "1,5" is not; the value keeps double precision.
                            jToken.Replace(double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture));
                        }
                        catch
                        {
                            throw new ArgumentException(String.Format(R.ErrorJsonInvalidDecimalValue, value));
                        }
                        break;

                    case JTokenType.String:
                        jToken.Replace(value);
                        break;

                    case JTokenType.Boolean:
                        if (value == null)
                            throw new ArgumentException(R.ErrorJsonBooleanValuesCannotBeNull);

                        try
                        {
                            jToken.Replace(Convert.ToBoolean(value));
                        }
                        catch
                        {
                            throw new ArgumentException(String.Format(R.ErrorJsonInvalidBooleanValue, value));
                        }

                        break;

                    // A null token takes its new type from the value: tried as long, then as an
                    // invariant-culture double, then bool, then as JSON, and stored as a plain
                    // string if none fits.
                    case JTokenType.Null:
                        long number;
                        double floatNumber;
                        bool boolean;

                        try
                        {
                            if (long.TryParse(value, out number))
                            {
                                jToken.Replace(number);
                            }
                            else if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out floatNumber))
                            {
                                jToken.Replace(floatNumber);
                            }
                            else if (bool.TryParse(value, out boolean))
                            {
                                jToken.Replace(boolean);
                            }
                            else if (value == null)
                            {
                                jToken.Replace(JValue.CreateNull());
                            }
                            else
                            {
                                JToken parsed = JToken.Parse(value);
                                if (parsed != null)
                                    jToken.Replace(parsed);
                                else
                                    jToken.Replace(value);
                            }
                        }
                        catch
                        {
                            jToken.Replace(value);
                        }
                        break;

                    case JTokenType.Date:
                        jToken.Replace(value);
                        break;

                    case JTokenType.Undefined:
                    case JTokenType.Raw:
                    case JTokenType.Bytes:
                    case JTokenType.Guid:
                    case JTokenType.Uri:
                    case JTokenType.TimeSpan:
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a field to an object based on a path
        /// </summary>
        /// <param name="path">The path to the object (not the array)</param>
        /// <param name="key">The key of the new object</param>
        /// <param name="value">The value of the new object</param>
        public void AddField(string path, string key, object value)
        {
            // A null path is rejected, but an empty string is passed on to SelectToken.
            if (path == null)
            {
                throw new ArgumentException(String.Format(R.InvalidJSONPath, path));
            }

            else if (String.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException(String.Format(R.ErrorJsonInvalidField, key));
            }

            JToken jToken = this.ClientJToken.SelectToken(path);
            if (jToken != null)
            {
                switch (jToken.Type)
                {
                    case JTokenType.Object:
                        JObject thisObj = (JObject)jToken;

                        // An existing key is an error rather than an overwrite.
                        if (thisObj.ContainsKey(key))
                            throw new ArgumentException(String.Format(R.ErrorJsonFieldExists, key));

                        if (value == null)
                            thisObj.Add(new JProperty(key, JValue.CreateNull()));
                        else
                            thisObj.Add(new JProperty(key, value));
                        break;

                    default:
                        throw new ArgumentException(String.Format(R.ErrorJsonAddFieldToType, path));
                }
            }
            else
            {
                throw new Exception(String.Format(R.InvalidJSONPath, path));
            }
        }

        /// <summary>
        /// Deletes a field from an object at the given path
        /// </summary>
        /// <param name="path">The path to the field to delete</param>
        public void DeleteField(string path)
        {
            if (path == null)
            {
                throw new ArgumentException(String.Format(R.InvalidJSONPath, path));
            }

            JToken jToken = this.ClientJToken.SelectToken(path);
            if (jToken != null)
            {
                try
                {
                    // An array element is removed by itself; any other token has its parent
                    // removed, which for an object field is the JProperty holding both name and
                    // value.
                    if (jToken.Parent.Type == JTokenType.Array)
                    {
                        jToken.Remove();
                    }
                    else
                    {
                        // Fails for the root, whose parent is null; the catch below turns that
                        // into the unsupported path message.
                        jToken.Parent.Remove();
                    }
                }
                catch (Exception)
                {
                    throw new Exception(String.Format(R.UnsupportedJSONPath, path));
                }
            }
            else
            {
                throw new Exception(String.Format(R.InvalidJSONPath, path));
            }
        }

        /// <summary>
        /// Gets the current text of the JToken
        /// </summary>
        /// <param name="path">Optional path - empty string if not used to return the root</param>
        /// <param name="construct">JSON Serializer construct</param>
        /// <returns>String representation of the current value of the token</returns>
        public string ToText(string path, JsonSerializerSettingsConstruct construct)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();

            // An empty or null path serializes the whole document.
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    JToken jToken = this.ClientJToken.SelectToken(path, true);
                    if (jToken == null)
                    {
                        throw new ArgumentException(String.Format(R.InvalidJSONPath, path));
                    }

                    // jToken.Value ToString() didn't add quotes for some reason - use JSON.NET to do this right
                    return JsonConvert.SerializeObject(jToken, settings);
                }
                catch (JsonException)
                {
                    throw new ArgumentException(String.Format(R.InvalidJSONPath, path));
                }
            }
            else
                return JsonConvert.SerializeObject(this.ClientJToken.Root, settings);
        }

        /// <summary>
        /// Deletes the value at the particular index from the array
        /// </summary>
        /// <param name="arrayPath">The path to the JSON array</param>
        /// <param name="index">The index to remove</param>
        public void DeleteIndexFromArray(string arrayPath, int index)
        {
            // Negative indexes are refused before the path is resolved.
            if (index < 0)
                throw new ArgumentException(String.Format(R.InvalidJSONArrayIndex, index));

            try
            {
                JToken jToken = this.ClientJToken.SelectToken(arrayPath, true);
                if (jToken == null || jToken.Type != JTokenType.Array)
                {
                    throw new ArgumentException(String.Format(R.InvalidJSONArrayPath, arrayPath));
                }
                else
                {
                    // Stops at the first match, so only one element is removed; an index at or
                    // past the count falls through to the error.
                    int i = 0;
                    foreach (var item in jToken.Children())
                    {
                        if (i == index)
                        {
                            item.Remove();
                            return;
                        }
                        i++;
                    }

                    throw new ArgumentException(String.Format(R.InvalidJSONArrayIndex, index));
                }
            }
            catch (JsonException)
            {
                throw new ArgumentException(String.Format(R.InvalidJSONArrayPath, arrayPath));
            }
        }

        /// <summary>
        /// Deletes all children from the array (leaves it empty)
        /// </summary>
        /// <param name="arrayPath">The path to the JSON array</param>
        public void DeleteAllChildrenFromArray(string arrayPath)
        {
            try
            {
                JToken jToken = this.ClientJToken.SelectToken(arrayPath, true);
                if (jToken == null || jToken.Type != JTokenType.Array)
                {
                    throw new ArgumentException(String.Format(R.InvalidJSONArrayPath, arrayPath));
                }
                else
                {
                    // .RemoveAll()/.Clear() act on the CHILDREN of the object - which is no good to us
                    List<JToken> children = new List<JToken>();
                    // The children are copied first because removing them from the live child list
                    // while enumerating it would change the sequence being read.
                    foreach (var item in jToken.Children())
                        children.Add(item);

                    foreach (var child in children)
                        child.Remove();
                }
            }
            catch (JsonException)
            {
                throw new ArgumentException(String.Format(R.InvalidJSONArrayPath, arrayPath));
            }
        }

        /// <summary>
        /// Returns the number of elements in the array at the given path
        /// </summary>
        /// <param name="arrayPath">JSON path of array to count</param>
        /// <returns>Array size as an integer</returns>
        public int GetArraySize(string arrayPath)
        {
            int size = 0;
            // With errorWhenNoMatch false a missing path returns null and is reported through the
            // same invalid-path message.
            JToken jToken = this.ClientJToken.SelectToken(arrayPath, false);

            if (jToken == null || jToken.Type != JTokenType.Array)
            {
                throw new ArgumentException(String.Format(R.InvalidJSONArrayPath, arrayPath));
            }
            else
                size = ((JArray)jToken).Count;

            return size;
        }

        /// <summary>
        /// Adds a token at the given index in the given array
        /// </summary>
        /// <param name="arrayPath">The path to the JSON array to add to</param>
        /// <param name="value">The value to insert</param>
        /// <param name="index">The index to add it at</param>
        /// <param name="jTokenType">The type of the value to add</param>
        public void AddToArray(string arrayPath, object value, int index, JTokenType jTokenType)
        {
            JToken jToken = this.ClientJToken.SelectToken(arrayPath, false);

            if (jToken == null || jToken.Type != JTokenType.Array)
            {
                throw new ArgumentException(String.Format(R.InvalidJSONArrayPath, arrayPath));
            }
            // index may equal the array size, which appends at the end; the path is resolved a
            // second time to get the size.
            if (index < 0 || index > GetArraySize(arrayPath))
            {
                throw new ArgumentException(String.Format(R.InvalidJSONArrayIndex, index));
            }
            else
            {
                JArray jArray = (JArray)jToken;

                if (jTokenType == JTokenType.Array)
                {
                    // An array value is spliced in element by element from index on, so [1,2]
                    // inserted at 0 into [9] gives [1,2,9]; nested objects or arrays go in whole.
                    JArray insertArr = (JArray)value;
                    int i = 0;
                    foreach (JToken arrVal in insertArr)
                    {
                        jArray.Insert(index + i, arrVal);
                        i++;
                    }
                }
                else if (jTokenType == JTokenType.Object)
                    jArray.Insert(index, (JToken)value);
                else if (jTokenType == JTokenType.Null)
                    jArray.Insert(index, JValue.CreateNull());
                else
                    jArray.Insert(index, new JValue(value));
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Only drops the parsed document; later calls that use ClientJToken fail on a null
            // reference.
            this.ClientJToken = null;
        }
    }
}
