using System;
using System.Collections.Generic;
using System.Data;
using AutoMate.ActionPlugin;
using AutoMate.Resources.Plugins.Advanced;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AutoMate.ActionPlugin.Tests
{
    /// <summary>
    /// Tests of <see cref="JsonClient"/>: opening, reading, setting, adding, deleting, serializing
    /// and editing arrays.
    /// </summary>
    public class JsonClientTests
    {
        private const string Doc = "{\"s\":\"x\",\"i\":1,\"f\":1.5,\"b\":true,\"n\":null,\"o\":{\"k\":2},\"e\":{},\"a\":[1,2]}";

        private static JsonClient Open(string json = Doc)
        {
            return new JsonClient(json) { ObjectName = "doc.json" };
        }

        private static string Text(JsonClient client, string path = "")
        {
            return client.ToText(path, null);
        }

        /// <summary>
        /// Any JSON value opens as the root; blank or malformed text is refused.
        /// </summary>
        [Fact]
        public void Open_TakesAnyJsonValueAndRefusesBadText()
        {
            Assert.Equal("42", Text(Open("42")));

            foreach (var bad in new[] { null, " ", "{\"a\":" })
            {
                var ex = Assert.Throws<ArgumentException>(() => new JsonClient(bad));
                Assert.Equal(R.Invalidjsonstring, ex.Message);
            }
        }

        /// <summary>
        /// GetValues gives containers' and scalars' text, "" for null or empty containers.
        /// </summary>
        [Theory]
        [InlineData("$.s", "x")]
        [InlineData("$.n", "")]
        [InlineData("$.e", "")]
        public void GetValues_ReturnsTheValuesText(string path, string expected)
        {
            Assert.Equal(expected, Open().GetValues(path, null));
        }

        /// <summary>
        /// A container's text is its JSON; a path that selects nothing throws.
        /// </summary>
        [Fact]
        public void GetValues_GivesContainersAsJsonAndFailsOnNoMatch()
        {
            Assert.Equal(JToken.Parse("{\"k\":2}").ToString(), Open().GetValues("$.o", null));
            Assert.ThrowsAny<JsonException>(() => Open().GetValues("$.missing", null));
        }

        /// <summary>
        /// The table gets one row, a column per child, or one column for a scalar.
        /// </summary>
        [Theory]
        [InlineData("$.a", "0,1", "1,2")]
        [InlineData("$.o", "k", "2")]
        [InlineData("$.a[1]", "1", "2")]
        [InlineData("$.s", "Value", "x")]
        public void GetValues_FillsOneRowOfTheTable(string path, string columns, string values)
        {
            var table = new DataTable();
            Open().GetValues(path, table);

            var names = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                names.Add(column.ColumnName);
            }

            Assert.Equal(columns, string.Join(",", names));
            Assert.Single(table.Rows);
            Assert.Equal(values, string.Join(",", table.Rows[0].ItemArray));
        }

        /// <summary>
        /// SetValues applies every pair in order.
        /// </summary>
        [Fact]
        public void SetValues_AppliesEveryPairInOrder()
        {
            var client = Open("{\"o\":{\"k\":1},\"s\":\"x\"}");
            client.SetValues(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("$.s", "y"),
                new KeyValuePair<string, string>("$.o", "{\"k\":5}"),
                new KeyValuePair<string, string>("$.o.k", "6"),
            }, 3);

            Assert.Equal("{\"o\":{\"k\":6},\"s\":\"y\"}", Text(client));
        }

        /// <summary>
        /// One failing pair leaves the document as it was; errors past the maximum are counted.
        /// </summary>
        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        [InlineData(4)]
        public void SetValues_ChangesNothingWhenAPairFailsAndListsTheErrors(int failures)
        {
            var client = Open();
            var pairs = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("$.s", "changed") };
            var lines = new List<string>();
            for (int i = 1; i <= failures; i++)
            {
                pairs.Add(new KeyValuePair<string, string>("$.i", "bad" + i));
                lines.Add(R.Error + " " + i + ": " + string.Format(R.ErrorJsonInvalidIntegerValue, "bad" + i));
            }

            var ex = Assert.Throws<ArgumentException>(() => client.SetValues(pairs, 2));

            if (failures > 3)
            {
                lines.RemoveRange(2, failures - 2);
                lines.Add(string.Format(R.ErrorJsonMoreErrors, failures - 2));
            }

            Assert.Equal(string.Join("\n", lines), ex.Message);
            Assert.Equal(JToken.Parse(Doc).ToString(Formatting.None), Text(client));
        }

        /// <summary>
        /// SetValue converts the value by the type of the token it replaces.
        /// </summary>
        [Theory]
        [InlineData("$.i", "7", "7")]
        [InlineData("$.i", "1700000000123", "1700000000123")]
        [InlineData("$.f", "1.23456789", "1.23456789")]
        [InlineData("$.b", "false", "false")]
        [InlineData("$.s", "12", "\"12\"")]
        [InlineData("$.o", "{\"z\":1}", "{\"z\":1}")]
        [InlineData("$.o", " ", "{}")]
        [InlineData("$.a", "[3]", "[3]")]
        [InlineData("$.a", "", "[]")]
        [InlineData("$.n", "1700000000123", "1700000000123")]
        [InlineData("$.n", "1,5", "\"1,5\"")]
        [InlineData("$.n", "true", "true")]
        [InlineData("$.n", "[1]", "[1]")]
        [InlineData("$.n", "abc", "\"abc\"")]
        [InlineData("$.i", null, "null")]
        public void SetValue_ConvertsByTheTokensType(string path, string value, string expected)
        {
            var client = Open();
            client.SetValue(path, value);
            Assert.Equal(expected, Text(client, path));
        }

        /// <summary>
        /// A value its token can't take, or a path to nothing, fails with the code's message.
        /// </summary>
        [Fact]
        public void SetValue_RefusesValuesItsTokenCannotTake()
        {
            AssertFails(c => c.SetValue("$.i", "9223372036854775808"), string.Format(R.ErrorJsonInvalidIntegerValue, "9223372036854775808"));
            AssertFails(c => c.SetValue("$.f", "1,5"), string.Format(R.ErrorJsonInvalidDecimalValue, "1,5"));
            AssertFails(c => c.SetValue("$.b", "yes"), string.Format(R.ErrorJsonInvalidBooleanValue, "yes"));
            AssertFails(c => c.SetValue("$.o", "[1]"), string.Format(R.ErrorJsonNotAValidJSONObject, "[1]"));
            AssertFails(c => c.SetValue("$.a", "{}"), string.Format(R.ErrorJsonNotAValidJSONArray, "{}"));
            AssertFails(c => c.SetValue("$.nope", "1"), string.Format(R.ErrorJsonPathDoesNotExistInJSON, "$.nope", "doc.json"));
        }

        /// <summary>
        /// AddField adds a key to an object, a null value as JSON null.
        /// </summary>
        [Fact]
        public void AddField_AddsAKeyToAnObject()
        {
            var client = Open("{\"o\":{}}");
            client.AddField("$.o", "k", 3);
            client.AddField("$", "z", null);
            Assert.Equal("{\"o\":{\"k\":3},\"z\":null}", Text(client));
        }

        /// <summary>
        /// AddField refuses an existing or blank key, a null path, a non-object and no match.
        /// </summary>
        [Fact]
        public void AddField_RefusesBadKeysAndPaths()
        {
            AssertFails(c => c.AddField("$.o", "k", 1), string.Format(R.ErrorJsonFieldExists, "k"));
            AssertFails(c => c.AddField("$.o", " ", 1), string.Format(R.ErrorJsonInvalidField, " "));
            AssertFails(c => c.AddField(null, "k", 1), string.Format(R.InvalidJSONPath, (string)null));
            AssertFails(c => c.AddField("$.a", "k", 1), string.Format(R.ErrorJsonAddFieldToType, "$.a"));
            var ex = Assert.Throws<Exception>(() => Open().AddField("$.nope", "k", 1));
            Assert.Equal(string.Format(R.InvalidJSONPath, "$.nope"), ex.Message);
        }

        /// <summary>
        /// DeleteField removes an object's field or an array's element, and refuses the root or no match.
        /// </summary>
        [Fact]
        public void DeleteField_RemovesFieldsAndElements()
        {
            var client = Open("{\"s\":\"x\",\"a\":[1,2]}");
            client.DeleteField("$.s");
            client.DeleteField("$.a[0]");
            Assert.Equal("{\"a\":[2]}", Text(client));

            Assert.Equal(string.Format(R.UnsupportedJSONPath, "$"), Assert.Throws<Exception>(() => client.DeleteField("$")).Message);
            Assert.Equal(string.Format(R.InvalidJSONPath, "$.s"), Assert.Throws<Exception>(() => client.DeleteField("$.s")).Message);
        }

        /// <summary>
        /// ToText gives the whole document for an empty path, else the part as JSON.
        /// </summary>
        [Fact]
        public void ToText_SerializesTheDocumentOrAPart()
        {
            var client = Open("{ \"s\" : \"x\" }");
            Assert.Equal("{\"s\":\"x\"}", Text(client));
            Assert.Equal("\"x\"", Text(client, "$.s"));
        }

        /// <summary>
        /// AddToArray inserts values, objects, nulls and spliced arrays at any index up to the size.
        /// </summary>
        [Fact]
        public void AddToArray_InsertsAtTheStartMiddleAndEnd()
        {
            var client = Open("{\"a\":[1,2]}");
            client.AddToArray("$.a", "v", 0, JTokenType.String);
            client.AddToArray("$.a", JObject.Parse("{\"k\":1}"), 2, JTokenType.Object);
            client.AddToArray("$.a", null, 4, JTokenType.Null);
            client.AddToArray("$.a", JArray.Parse("[7,[8]]"), 1, JTokenType.Array);

            Assert.Equal("[\"v\",7,[8],1,{\"k\":1},2,null]", Text(client, "$.a"));
            Assert.Equal(7, client.GetArraySize("$.a"));
        }

        /// <summary>
        /// DeleteIndexFromArray removes one element; DeleteAllChildrenFromArray empties the array.
        /// </summary>
        [Fact]
        public void DeleteFromArray_RemovesOneOrAllElements()
        {
            var client = Open("{\"a\":[1,2,3]}");
            client.DeleteIndexFromArray("$.a", 1);
            Assert.Equal("[1,3]", Text(client, "$.a"));

            client.DeleteAllChildrenFromArray("$.a");
            Assert.Equal(0, client.GetArraySize("$.a"));
        }

        /// <summary>
        /// The array edits refuse an index out of range and a path that is no array.
        /// </summary>
        [Fact]
        public void ArrayEdits_RefuseBadIndexesAndPaths()
        {
            AssertFails(c => c.AddToArray("$.a", 1, -1, JTokenType.Integer), string.Format(R.InvalidJSONArrayIndex, -1));
            AssertFails(c => c.AddToArray("$.a", 1, 3, JTokenType.Integer), string.Format(R.InvalidJSONArrayIndex, 3));
            AssertFails(c => c.DeleteIndexFromArray("$.a", -1), string.Format(R.InvalidJSONArrayIndex, -1));
            AssertFails(c => c.DeleteIndexFromArray("$.a", 2), string.Format(R.InvalidJSONArrayIndex, 2));

            foreach (var path in new[] { "$.o", "$.nope" })
            {
                string message = string.Format(R.InvalidJSONArrayPath, path);
                AssertFails(c => c.GetArraySize(path), message);
                AssertFails(c => c.AddToArray(path, 1, 0, JTokenType.Integer), message);
                AssertFails(c => c.DeleteIndexFromArray(path, 0), message);
                AssertFails(c => c.DeleteAllChildrenFromArray(path), message);
            }
        }

        private static void AssertFails(Action<JsonClient> action, string message)
        {
            var ex = Assert.Throws<ArgumentException>(() => action(Open()));
            Assert.Equal(message, ex.Message);
        }
    }
}
