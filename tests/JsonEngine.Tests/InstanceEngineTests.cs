/*
 * Checks JsonInstanceEngine, which reads instance text against a schema, checks it against that
 * schema's rules and writes it back out. Schemas come either from JsonSchemaEngine text or from
 * constructors, and each is built before any instance that needs it. Instance objects built in
 * code are checked too, and a broken rule shows up as an ArgumentException. Other tests pin down
 * number formatting under a culture that uses a decimal comma, escaped backslashes, nameless array
 * items, extra and pattern properties, and size limits counted in UTF-8 bytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using Xunit;

namespace JsonEngine.Tests
{
    public class InstanceEngineTests
    {
        /// <summary>
        /// Only "name" is required, and "age" has a minimum of 18, which the last assertion of the
        /// first test breaks with 12.
        /// </summary>
        private const string PersonSchema = "{\"type\": \"object\", \"properties\": {\"name\": {\"type\": \"string\", \"minLength\": 2}, \"age\": {\"type\": \"integer\", \"minimum\": 18}, \"tags\": {\"type\": \"array\", \"items\": {\"type\": \"string\"}}, \"home\": {\"type\": \"object\", \"properties\": {\"city\": {\"type\": \"string\"}}}}, \"required\": [\"name\"]}";

        [Fact]
        public void InstanceTextIsCheckedAndKeptThroughSerialize()
        {
            JsonSchemaObject schema = new JsonSchemaEngine().Deserialize(PersonSchema);
            JsonInstanceEngine engine = new JsonInstanceEngine();

            JsonInstanceObject person = engine.Deserialize(schema, "{\"name\": \"Ann\", \"age\": 30, \"tags\": [\"a\", \"b\"], \"home\": {\"city\": \"Bath\"}}");

            Assert.Equal("Ann", JsonInstanceObject.FindInstanceObjectByName("name", person).ObjectStringValue);
            Assert.Equal(30, JsonInstanceObject.FindInstanceObjectByName("age", person).ObjectIntegerValue);
            Assert.Equal("Bath", JsonInstanceObject.FindInstanceObjectByName("home", person).ObjectList[0].ObjectStringValue);
            string text = engine.Serialize(person);
            Assert.Contains("\"tags\": [\"a\", \"b\"]", text);
            // The serialized text, read again with the same schema, must equal the first object
            // under JsonInstanceObject's own equality.
            Assert.Equal(person, engine.Deserialize(schema, text));

            Assert.Throws<ArgumentException>(() => engine.Deserialize(schema, "{\"name\": \"Ann\", \"age\": 12}"));
        }

        [Fact]
        public void InstanceBuiltInCodeChecksItsValue()
        {
            // With 18 and 99 passed to the constructor, the value 30 is accepted. The value 100 is
            // refused by the instance constructor itself, with no deserialize involved.
            JsonSchemaObject age = new JsonSchemaObject("age", JSON_TYPE.INTEGER, 18D, 99D, null);
            JsonSchemaObject person = new JsonSchemaObject(JSON_VERSION.V4, "Person", "", "person-1");
            person.AddObject(age);

            JsonInstanceObject instance = new JsonInstanceObject(person, new List<JsonInstanceObject> { new JsonInstanceObject(age, 30L) });

            Assert.Contains("\"age\": 30", new JsonInstanceEngine().Serialize(instance));
            Assert.Throws<ArgumentException>(() => new JsonInstanceObject(age, 100L));
            // Neither branch of this anyOf accepts an integer, so the long value 5 is refused.
            JsonSchemaObject nick = new JsonSchemaObject("nick", JSON_CONSTRAINT_TYPE.ANYOF, "");
            nick.AddObject(new JsonSchemaObject("", JSON_TYPE.STRING));
            nick.AddObject(new JsonSchemaObject("", JSON_TYPE.NULL));
            Assert.Throws<ArgumentException>(() => new JsonInstanceObject(nick, 5L));
        }

        [Fact]
        public void NumbersReadAndWriteAlikeUnderAnyCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma. Any parse or format that used the current
            // culture would read or write 1,5 instead of 1.5. The finally block restores the
            // culture so that later tests run under the old one.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                JsonSchemaEngine schema_engine = new JsonSchemaEngine();
                JsonSchemaObject schema = schema_engine.Deserialize("{\"type\": \"object\", \"properties\": {\"v\": {\"type\": \"number\", \"minimum\": 1.5}}}");
                JsonInstanceEngine engine = new JsonInstanceEngine();
                JsonInstanceObject instance = engine.Deserialize(schema, "{\"v\": 2.5}");

                Assert.Equal(1.5, JsonSchemaObject.FindSchemaObjectByName("v", schema).MinimumValue);
                Assert.Contains("\"minimum\": 1.5", schema_engine.Serialize(schema));
                Assert.Equal(2.5, instance.ObjectList[0].ObjectDoubleValue);
                Assert.Contains("\"v\": 2.5", engine.Serialize(instance));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EscapedBackslashEndsAString()
        {
            // Each "\\\\" in the C# source is one escaped backslash in the JSON. Both strings
            // therefore end in an escaped backslash followed by the closing quote. Reading v as 5
            // afterwards shows that the quote was taken as the end of the string.
            JsonSchemaObject schema = new JsonSchemaEngine().Deserialize("{\"type\": \"object\", \"description\": \"C:\\\\temp\\\\\", \"properties\": {\"p\": {\"type\": \"string\"}, \"v\": {\"type\": \"integer\"}}}");

            JsonInstanceObject instance = new JsonInstanceEngine().Deserialize(schema, "{\"p\": \"C:\\\\temp\\\\\", \"v\": 5}");

            Assert.Equal(5, JsonInstanceObject.FindInstanceObjectByName("v", instance).ObjectIntegerValue);
        }

        [Fact]
        public void ArrayItemsAreWrittenWithoutNames()
        {
            JsonSchemaObject point = new JsonSchemaObject("point", JSON_TYPE.OBJECT);
            point.AddObject(new JsonSchemaObject("x", JSON_TYPE.INTEGER));
            JsonSchemaObject row = new JsonSchemaObject("row", null, null, false, true);
            row.AddObject(new JsonSchemaObject("", JSON_TYPE.INTEGER));
            JsonSchemaObject items = new JsonSchemaObject("", null, null, false, true);
            items.AddObject(point);
            items.AddObject(row);
            JsonInstanceObject x = new JsonInstanceObject(new JsonSchemaObject("x", JSON_TYPE.INTEGER), 1L);
            JsonInstanceObject two = new JsonInstanceObject(new JsonSchemaObject("", JSON_TYPE.INTEGER), 2L);

            JsonInstanceObject array = new JsonInstanceObject(items, new List<JsonInstanceObject> { new JsonInstanceObject(point, new List<JsonInstanceObject> { x }), new JsonInstanceObject(row, new List<JsonInstanceObject> { two }) });

            // An item read back through the array has an empty name even though its schema is
            // named point. After names are set on both items, the serialized text must still be
            // valid JSON.
            Assert.Equal("", array.ObjectList[0].ObjectName);
            JsonInstanceObject.SetObjectName("p", array.ObjectList[0]);
            JsonInstanceObject.SetObjectName("r", array.ObjectList[1]);
            // JsonDocument.Parse throws on text that is not valid JSON. Dispose returns the
            // document's pooled buffers.
            JsonDocument.Parse(new JsonInstanceEngine().Serialize(array)).Dispose();
        }

        [Fact]
        public void ExtraPropertiesPastTheAdditionalSchemasTakeTheFirst()
        {
            // The constructor takes a string schema, and an integer schema is then added to the
            // list. Properties x and y line up with the two schemas in turn. Property z lies past
            // the end of the list and is checked against the first, the string schema, so "t" is
            // accepted.
            JsonSchemaObject notes = new JsonSchemaObject(JSON_VERSION.V4, "Notes", "", "notes-1", new JsonSchemaObject("", JSON_TYPE.STRING));
            notes.AdditionalPropertiesList.Add(new JsonSchemaObject("", JSON_TYPE.INTEGER));

            JsonInstanceObject instance = new JsonInstanceEngine().Deserialize(notes, "{\"x\": \"s\", \"y\": 1, \"z\": \"t\"}");

            Assert.Equal("t", JsonInstanceObject.FindInstanceObjectByName("z", instance).ObjectStringValue);
        }

        [Fact]
        public void PatternPropertyRefusesAnotherType()
        {
            JsonSchemaObject flags = new JsonSchemaObject(JSON_VERSION.V4, "Flags", "", "flags-1");
            // Any name matching B_[a-z]* must hold a boolean. The string property B_x is therefore
            // refused when the object is built.
            flags.AddPatternProperty(new JsonSchemaObject("", JSON_TYPE.BOOLEAN), "B_[a-z]*");
            JsonInstanceObject text = new JsonInstanceObject(new JsonSchemaObject("B_x", JSON_TYPE.STRING), "yes");

            Assert.Throws<ArgumentException>(() => new JsonInstanceObject(flags, new List<JsonInstanceObject> { text }));
        }

        [Theory]
        [InlineData("")]
        [InlineData(", \"s\": \"old\\\\, escape\"")]
        public void ClosingBraceAfterAnArrayAddsNoValue(string more)
        {
            // A closing brace comes straight after the array inside o, and o must still end with
            // one child, so the brace adds no extra value. The second case adds a string with an
            // escaped backslash and a comma after o, and the count must not change.
            JsonSchemaObject schema = new JsonSchemaEngine().Deserialize("{\"type\": \"object\", \"properties\": {\"s\": {\"type\": \"string\"}, \"o\": {\"type\": \"object\", \"properties\": {\"a\": {\"type\": \"array\", \"items\": {\"type\": \"integer\"}}}, \"additionalProperties\": {\"type\": \"integer\"}}}}");

            JsonInstanceObject instance = new JsonInstanceEngine().Deserialize(schema, "{\"o\": {\"a\": [1, 2] }" + more + "}");

            Assert.Single(JsonInstanceObject.FindInstanceObjectByName("o", instance).ObjectList);
        }

        [Theory]
        [InlineData(true, "{\"s\": \"abcd\"}", 13, true)]
        [InlineData(true, "{\"s\": \"\u00e9\u00e9\"}", 12, false)]
        [InlineData(false, "{\"type\": \"object\", \"properties\": {\"s\": {\"type\": \"string\"}}}", 59, true)]
        [InlineData(false, "{\"type\": \"object\", \"properties\": {\"s\": {\"type\": \"string\"}}}", 58, false)]
        public void SizeLimitCountsUtf8Bytes(bool instance, string text, int limit, bool accepted)
        {
            // This schema is always read by an engine with the default limit. The limit under test
            // applies only to the text that each lambda deserializes.
            JsonSchemaObject schema = new JsonSchemaEngine().Deserialize("{\"type\": \"object\", \"properties\": {\"s\": {\"type\": \"string\"}}}");
            Action deserialize = instance
                ? () => new JsonInstanceEngine(limit).Deserialize(schema, text)
                : () => new JsonSchemaEngine(limit).Deserialize(text);

            if (accepted)
                deserialize();
            else
                Assert.Throws<ArgumentException>(deserialize);
        }
    }
}
