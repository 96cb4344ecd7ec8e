using System;
using System.Collections.Generic;
using Xunit;

namespace JsonEngine.Tests
{
    public class InstanceEngineTests
    {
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
            Assert.Equal(person, engine.Deserialize(schema, text));

            Assert.Throws<ArgumentException>(() => engine.Deserialize(schema, "{\"name\": \"Ann\", \"age\": 12}"));
        }

        [Fact]
        public void InstanceBuiltInCodeChecksItsValue()
        {
            JsonSchemaObject age = new JsonSchemaObject("age", JSON_TYPE.INTEGER, 18D, 99D, null);
            JsonSchemaObject person = new JsonSchemaObject(JSON_VERSION.V4, "Person", "", "person-1");
            person.AddObject(age);

            JsonInstanceObject instance = new JsonInstanceObject(person, new List<JsonInstanceObject> { new JsonInstanceObject(age, 30L) });

            Assert.Contains("\"age\": 30", new JsonInstanceEngine().Serialize(instance));
            Assert.Throws<ArgumentException>(() => new JsonInstanceObject(age, 100L));
        }

        [Theory]
        [InlineData("")]
        [InlineData(", \"s\": \"old\\\\, escape\"")]
        public void ClosingBraceAfterAnArrayAddsNoValue(string more)
        {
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
