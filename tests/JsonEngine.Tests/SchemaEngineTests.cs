/*
 * Checks JsonSchemaEngine round trips: schema text becomes a JsonSchemaObject tree, nodes are
 * found again by name or id, and the tree is serialized and reread to an equal tree. External
 * references resolve only from schemas registered with AddSchemaRefs or AddSchemaRef before
 * Deserialize is called. Internal references resolve by id and by definitions path, and unresolved
 * ones are refused. Schemas built with constructors are serialized too, and their output must
 * parse as JSON under System.Text.Json.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Xunit;

namespace JsonEngine.Tests
{
    public class SchemaEngineTests
    {
        /// <summary>
        /// Newlines between members test whitespace between tokens. Only "name" appears in
        /// required, which the IsRequired assertions below depend on.
        /// </summary>
        private const string PersonSchema = "{\n\"$schema\": \"http://json-schema.org/draft-04/schema#\",\n\"id\": \"person-1\",\n\"title\": \"Person\",\n\"description\": \"A person\",\n\"type\": \"object\",\n\"properties\": {\n\"name\": {\"type\": \"string\", \"minLength\": 2, \"maxLength\": 20},\n\"age\": {\"type\": \"integer\", \"minimum\": 18, \"maximum\": 99},\n\"tags\": {\"type\": \"array\", \"items\": {\"type\": \"string\"}, \"maxItems\": 3, \"uniqueItems\": true}\n},\n\"required\": [\"name\"]\n}";

        [Fact]
        public void SchemaTextComesThroughToObjectsAndBack()
        {
            JsonSchemaEngine engine = new JsonSchemaEngine();
            JsonSchemaObject schema = engine.Deserialize(PersonSchema);

            Assert.Equal(JSON_VERSION.V4, schema.Version);
            Assert.Equal("Person", schema.Title);
            Assert.Equal("person-1", schema.ObjectID);
            JsonSchemaObject name = JsonSchemaObject.FindSchemaObjectByName("name", schema);
            // IsRequired on a property follows the parent's required list, so name is true and age
            // is false.
            Assert.True(name.IsRequired);
            Assert.Equal(20, name.MaximumLength);
            JsonSchemaObject age = JsonSchemaObject.FindSchemaObjectByName("age", schema);
            Assert.Equal(JSON_TYPE.INTEGER, age.ObjectType);
            Assert.False(age.IsRequired);
            Assert.Equal(18D, age.MinimumValue);
            JsonSchemaObject tags = JsonSchemaObject.FindSchemaObjectByName("tags", schema);
            Assert.Equal(3, tags.MaximumItems);
            Assert.True(tags.UniqueItems);
            // The item schema of tags is reached as the array's first child in ObjectList.
            Assert.Equal(JSON_TYPE.STRING, tags.ObjectList[0].ObjectType);

            string text = engine.Serialize(schema);
            Assert.Contains("\"title\": \"Person\"", text);
            Assert.Contains("\"maximum\": 99", text);
            Assert.Contains("\"required\": [\"name\"]", text);
            // Rereading the serialized text must give a tree equal to the first one under
            // JsonSchemaObject's own equality.
            Assert.Equal(schema, engine.Deserialize(text));
        }

        [Fact]
        public void ExternalReferenceIsResolvedFromAnAddedSchema()
        {
            JsonSchemaEngine engine = new JsonSchemaEngine();
            // The $ref joins the registered root id with count_id, the id of a property inside
            // that root. Property a therefore takes the integer type and minimum 1. The last
            // assertion shows that the rule is enforced on instances, since 0 is below 1.
            engine.AddSchemaRefs(new List<string> { "{\"$schema\": \"http://json-schema.org/draft-04/schema#\", \"id\": \"http://example.test/defs.json#\", \"title\": \"Defs\", \"type\": \"object\", \"properties\": {\"count\": {\"id\": \"count_id\", \"type\": \"integer\", \"minimum\": 1}}}" });

            JsonSchemaObject schema = engine.Deserialize("{\"type\": \"object\", \"properties\": {\"a\": {\"$ref\": \"http://example.test/defs.json#count_id\"}}}");

            JsonSchemaObject a = JsonSchemaObject.FindSchemaObjectByName("a", schema);
            Assert.Equal(JSON_TYPE.INTEGER, a.ObjectType);
            Assert.Equal(1D, a.MinimumValue);
            Assert.Throws<ArgumentException>(() => new JsonInstanceEngine().Deserialize(schema, "{\"a\": 0}"));
        }

        [Fact]
        public void ExternalReferenceLeavesTheAddedSchemaAsItWas()
        {
            JsonSchemaEngine engine = new JsonSchemaEngine();
            JsonSchemaObject count = new JsonSchemaObject("count", JSON_TYPE.INTEGER, 1D, null, null);
            count.ObjectID = "http://example.test/count.json";
            engine.AddSchemaRef(count);

            // Property a takes the minimum and is listed as required. The assertions below show
            // that the registered object keeps its own name, id and required flag afterwards.
            JsonSchemaObject schema = engine.Deserialize("{\"type\": \"object\", \"properties\": {\"a\": {\"$ref\": \"http://example.test/count.json\"}}, \"required\": [\"a\"]}");

            Assert.Equal(1D, JsonSchemaObject.FindSchemaObjectByName("a", schema).MinimumValue);
            Assert.Equal("count", count.ObjectName);
            Assert.Equal("http://example.test/count.json", count.ObjectID);
            Assert.False(count.IsRequired);
        }

        [Theory]
        [InlineData("{\"type\": \"object\", \"properties\": {\"a\": {\"$ref\": \"http://example.test/none.json#x\"}}}")]
        [InlineData("{\"type\": \"object\", \"properties\": {\"a\": {\"$ref\": \"#missing\"}}}")]
        [InlineData("{\"type\": \"object\", \"definitions\": {\"p\": {\"type\": \"integer\"}}, \"properties\": {\"a\": {\"$ref\": \"#/definitions/q\"}}}")]
        public void UnresolvedReferenceIsRefused(string schema_text)
        {
            Assert.ThrowsAny<Exception>(() => new JsonSchemaEngine().Deserialize(schema_text));
        }

        [Fact]
        public void SchemaIdIsAddedOnlyOnce()
        {
            JsonSchemaEngine engine = new JsonSchemaEngine();
            JsonSchemaObject root = new JsonSchemaObject(JSON_VERSION.V4, "Defs", "", "http://example.test/defs.json#");
            engine.AddSchemaRef(root);

            // Registering the same root a second time is refused. So is a schema built from a name
            // and a type with no id set.
            Assert.Throws<ArgumentException>(() => engine.AddSchemaRef(root));
            Assert.Throws<ArgumentException>(() => engine.AddSchemaRef(new JsonSchemaObject("n", JSON_TYPE.INTEGER)));
        }

        [Fact]
        public void SchemaBuiltInCodeKeepsPropertyIds()
        {
            JsonSchemaObject spouse = new JsonSchemaObject("spouse", JSON_TYPE.NULL);
            spouse.ObjectID = "spouse_id";
            // The ids set after construction must survive AddObject, so that FindSchemaObjectByID
            // finds both the plain property and the pointer-typed one.
            JsonSchemaObject home = new JsonSchemaObject("home", JSON_POINTER_TYPE.DEFINITIONS, "address", "");
            home.ObjectID = "home_id";
            JsonSchemaObject person = new JsonSchemaObject(JSON_VERSION.V4, "Person", "", "person-1");
            person.AddObject(spouse);
            person.AddObject(home);

            Assert.NotNull(JsonSchemaObject.FindSchemaObjectByID("spouse_id", person));
            Assert.NotNull(JsonSchemaObject.FindSchemaObjectByID("home_id", person));
            Assert.Contains("\"type\": \"null\"", new JsonSchemaEngine().Serialize(person));
        }

        [Theory]
        [InlineData("\"dependencies\": {\"a\": [\"b\"]}")]
        [InlineData("\"dependencies\": {\"a\": {\"properties\": {\"b\": {\"type\": \"string\"}}}}")]
        public void SerializedSchemaIsJson(string more)
        {
            JsonSchemaEngine engine = new JsonSchemaEngine();
            // The two cases cover both dependency forms, a list of property names and a schema.
            // definitions_only has only a title and a definition under an INVALID type, yet its
            // serialized text must still parse as JSON.
            JsonSchemaObject schema = engine.Deserialize("{\"type\": \"object\", \"definitions\": {\"pos\": {\"type\": \"integer\"}}, \"properties\": {\"a\": {\"type\": \"integer\"}, \"b\": {\"type\": \"string\"}}, " + more + "}");
            JsonSchemaObject definitions_only = new JsonSchemaObject("", JSON_TYPE.INVALID);
            definitions_only.Title = "Defs";
            definitions_only.AddDefinition(new JsonSchemaObject("pos", JSON_TYPE.INTEGER));

            string text = engine.Serialize(schema);
            JsonDocument.Parse(text).Dispose();
            JsonDocument.Parse(engine.Serialize(definitions_only)).Dispose();
            Assert.Equal(schema, engine.Deserialize(text));
        }

        [Fact]
        public void UntypedPropertyWithADefaultIsLeftOut()
        {
            // Property v has only a default and no type, so the engine drops it while w stays.
            JsonSchemaObject schema = new JsonSchemaEngine().Deserialize("{\"type\": \"object\", \"properties\": {\"v\": {\"default\": 5}, \"w\": {\"type\": \"integer\"}}}");

            Assert.Null(JsonSchemaObject.FindSchemaObjectByName("v", schema));
            Assert.NotNull(JsonSchemaObject.FindSchemaObjectByName("w", schema));
        }

        [Fact]
        public void InternalAndDefinitionReferencesTakeTheTargetRules()
        {
            // Property a follows a definitions path and takes minimum 1. Property c follows b's id
            // q1 and takes maxLength 2.
            JsonSchemaObject schema = new JsonSchemaEngine().Deserialize("{\"type\": \"object\", \"definitions\": {\"pos\": {\"type\": \"integer\", \"minimum\": 1}}, \"properties\": {\"a\": {\"$ref\": \"#/definitions/pos\"}, \"b\": {\"id\": \"q1\", \"type\": \"string\", \"maxLength\": 2}, \"c\": {\"$ref\": \"#q1\"}}}");

            Assert.Equal(1D, JsonSchemaObject.FindSchemaObjectByName("a", schema).MinimumValue);
            Assert.Equal(2, JsonSchemaObject.FindSchemaObjectByName("c", schema).MaximumLength);
        }

        [Theory]
        [InlineData("")]
        [InlineData("\"description\": \"old\\\\, escape\",\n")]
        public void ClosingBraceAfterAnArrayAddsNoAttribute(string description)
        {
            // The dependencies object closes with "  }" on a line of its own after the array. The
            // second case puts a description with an escaped backslash and a comma before it.
            string schema_text = "{\n" + description + "\"type\": \"object\",\n\"properties\": {\n\"card\": {\"type\": \"integer\"},\n\"billing\": {\"type\": \"string\"}\n},\n\"dependencies\": {\n \"card\": [\"billing\"]\n  }\n}";

            JsonSchemaObject schema = new JsonSchemaEngine().Deserialize(schema_text);

            // Reaching billing two levels down the dependencies object shows that the closing
            // brace added no attribute ahead of it.
            Assert.Equal("billing", schema.DependenciesObject.ObjectList[0].ObjectList[0].ObjectName);
        }
    }
}
