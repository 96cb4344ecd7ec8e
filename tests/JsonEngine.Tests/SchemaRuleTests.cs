/*
 * Each rule is tested by reading a schema from text and deserializing instance text against it. An
 * accepted case must return an object, and a refused case must throw. Most theories go through
 * CheckProperty and pass only a property schema and a value. Rules that belong to the object, such
 * as required, counts, dependencies and additional or pattern properties, pass whole texts to
 * Check.
 */
using System;
using Xunit;

namespace JsonEngine.Tests
{
    /// <summary>
    /// The rules that instance text is checked against, one theory a rule family. A property
    /// schema is given for "v", or a whole schema where the rule belongs to the object.
    /// </summary>
    public class SchemaRuleTests
    {
        /// <summary>
        /// The schema is read outside Assert.Throws, so a schema the engine refuses fails the test
        /// instead of passing as invalid input. Assert.Throws needs exactly ArgumentException, and
        /// a derived type fails.
        /// </summary>
        private static void Check(bool valid, string schema_text, string instance_text)
        {
            JsonSchemaObject schema = new JsonSchemaEngine().Deserialize(schema_text);
            Func<JsonInstanceObject> deserialize = () => new JsonInstanceEngine().Deserialize(schema, instance_text);
            if (valid)
                Assert.NotNull(deserialize());
            else
                Assert.Throws<ArgumentException>(deserialize);
        }

        private static void CheckProperty(bool valid, string property_schema, string value)
        {
            // For example, value "3" with schema {"type": "integer"} gives the instance {"v": 3}.
            Check(valid, "{\"type\": \"object\", \"properties\": {\"v\": " + property_schema + "}}", "{\"v\": " + value + "}");
        }

        [Theory]
        [InlineData(true, "\"abc\"")]
        [InlineData(false, "\"a\"")]
        [InlineData(false, "\"abcde\"")]
        [InlineData(false, "\"\"")]
        public void StringLength(bool valid, string value)
        {
            // The lengths are 3, 1, 5 and 0, so only "abc" lies within 2 to 4. The empty string
            // falls below the minimum.
            CheckProperty(valid, "{\"type\": \"string\", \"minLength\": 2, \"maxLength\": 4}", value);
        }

        [Theory]
        [InlineData(true, "{\"type\": \"string\", \"pattern\": \"a[0-9]+\"}", "\"a12\"")]
        [InlineData(false, "{\"type\": \"string\", \"pattern\": \"a[0-9]+\"}", "\"a12x\"")]
        [InlineData(true, "{\"type\": \"string\", \"enum\": [\"x\", \"y\"]}", "\"y\"")]
        [InlineData(false, "{\"type\": \"string\", \"enum\": [\"x\", \"y\"]}", "\"z\"")]
        public void StringPatternAndEnum(bool valid, string property_schema, string value)
        {
            CheckProperty(valid, property_schema, value);
        }

        [Theory]
        [InlineData(true, "{\"type\": \"number\", \"minimum\": 1.5, \"maximum\": 3}", "3")]
        [InlineData(false, "{\"type\": \"number\", \"minimum\": 1.5}", "1.4")]
        [InlineData(false, "{\"type\": \"number\", \"maximum\": 3}", "3.1")]
        [InlineData(false, "{\"type\": \"number\", \"minimum\": 1.5, \"exclusiveMinimum\": true}", "1.5")]
        [InlineData(false, "{\"type\": \"number\", \"maximum\": 3, \"exclusiveMaximum\": true}", "3")]
        [InlineData(true, "{\"type\": \"number\", \"multipleOf\": 0.5}", "2.5")]
        [InlineData(false, "{\"type\": \"number\", \"multipleOf\": 0.5}", "2.7")]
        [InlineData(true, "{\"type\": \"integer\", \"minimum\": 10, \"maximum\": 20}", "10")]
        [InlineData(false, "{\"type\": \"integer\", \"minimum\": 10}", "9")]
        [InlineData(false, "{\"type\": \"integer\", \"maximum\": 20}", "21")]
        [InlineData(false, "{\"type\": \"integer\", \"minimum\": 10, \"exclusiveMinimum\": true}", "10")]
        [InlineData(false, "{\"type\": \"integer\", \"maximum\": 20, \"exclusiveMaximum\": true}", "20")]
        [InlineData(true, "{\"type\": \"integer\", \"multipleOf\": 5}", "15")]
        [InlineData(false, "{\"type\": \"integer\", \"multipleOf\": 5}", "16")]
        public void NumberAndIntegerBounds(bool valid, string property_schema, string value)
        {
            CheckProperty(valid, property_schema, value);
        }

        [Theory]
        [InlineData(true, "{\"a\": \"x\", \"b\": \"y\"}")]
        [InlineData(false, "{\"b\": \"y\", \"c\": \"z\"}")]
        [InlineData(false, "{\"a\": \"x\"}")]
        [InlineData(false, "{\"a\": \"x\", \"b\": \"y\", \"c\": \"z\"}")]
        public void RequiredAndPropertyCounts(bool valid, string instance_text)
        {
            // Object o needs "a" and exactly two properties. {a,b} passes, {b,c} lacks a, {a} has
            // one property and {a,b,c} has three.
            Check(valid, "{\"type\": \"object\", \"properties\": {\"o\": {\"type\": \"object\", \"properties\": {\"a\": {\"type\": \"string\"}, \"b\": {\"type\": \"string\"}, \"c\": {\"type\": \"string\"}}, \"required\": [\"a\"], \"minProperties\": 2, \"maxProperties\": 2}}}",
                "{\"o\": " + instance_text + "}");
        }

        [Theory]
        [InlineData(true, "{\"type\": \"array\", \"items\": {\"type\": \"integer\"}, \"minItems\": 2, \"maxItems\": 3, \"uniqueItems\": true}", "[1, 2]")]
        [InlineData(false, "{\"type\": \"array\", \"items\": {\"type\": \"integer\"}, \"minItems\": 2}", "[1]")]
        [InlineData(false, "{\"type\": \"array\", \"items\": {\"type\": \"integer\"}, \"maxItems\": 3}", "[1, 2, 3, 4]")]
        [InlineData(false, "{\"type\": \"array\", \"items\": {\"type\": \"integer\"}, \"uniqueItems\": true}", "[1, 1]")]
        [InlineData(true, "{\"type\": \"array\", \"items\": [{\"type\": \"integer\"}, {\"type\": \"string\", \"maxLength\": 1}]}", "[1, \"x\"]")]
        [InlineData(false, "{\"type\": \"array\", \"items\": [{\"type\": \"integer\"}, {\"type\": \"string\", \"maxLength\": 1}]}", "[1, \"xy\"]")]
        [InlineData(false, "{\"type\": \"array\", \"items\": [{\"type\": \"integer\"}, {\"type\": \"string\"}]}", "[1]")]
        [InlineData(false, "{\"type\": \"array\", \"items\": [{\"type\": \"object\", \"properties\": {\"a\": {\"type\": \"integer\"}}}, {\"type\": \"object\"}]}", "[{\"a\": 1}]")]
        [InlineData(true, "{\"type\": \"array\", \"items\": [{\"type\": \"integer\"}, {\"type\": \"string\"}], \"additionalItems\": {\"type\": \"boolean\"}}", "[1, \"x\", true, false]")]
        [InlineData(true, "{\"type\": \"array\", \"items\": [{\"type\": \"integer\"}, {\"type\": \"string\"}], \"additionalItems\": {\"anyOf\": [{\"type\": \"boolean\"}, {\"type\": \"integer\"}]}}", "[1, \"x\", true]")]
        [InlineData(true, "{\"type\": \"array\"}", "[1, \"x\"]")]
        public void ArrayItems(bool valid, string property_schema, string value)
        {
            CheckProperty(valid, property_schema, value);
        }

        [Theory]
        [InlineData(true, "allOf", "3")]
        [InlineData(false, "allOf", "6")]
        [InlineData(true, "anyOf", "6")]
        [InlineData(true, "oneOf", "1")]
        [InlineData(false, "oneOf", "3")]
        [InlineData(true, "not", "1")]
        [InlineData(false, "not", "3")]
        public void Combinators(bool valid, string combinator, string value)
        {
            // The schemas are minimum 2 and maximum 5, and not gets only the first. allOf accepts
            // 3 but refuses 6, which breaks the maximum. anyOf accepts 6 through the minimum.
            // oneOf accepts 1, which meets only the maximum, and refuses 3, which meets both. not
            // accepts 1, which fails the minimum, and refuses 3.
            string schemas = combinator == "not"
                ? "[{\"type\": \"integer\", \"minimum\": 2}]"
                : "[{\"type\": \"integer\", \"minimum\": 2}, {\"type\": \"integer\", \"maximum\": 5}]";
            CheckProperty(valid, "{\"" + combinator + "\": " + schemas + "}", value);
        }

        [Theory]
        [InlineData(true, "5")]
        [InlineData(false, "\"x\"")]
        public void NotTakesOneSchema(bool valid, string value)
        {
            // Here not takes a single schema object instead of an array. An integer passes because
            // it is not a string.
            CheckProperty(valid, "{\"not\": {\"type\": \"string\"}}", value);
        }

        [Theory]
        [InlineData(true, "{\"card\": [\"billing\"]}", "{\"name\": \"x\", \"card\": 1, \"billing\": \"y\"}")]
        [InlineData(false, "{\"card\": [\"billing\"]}", "{\"name\": \"x\", \"card\": 1}")]
        [InlineData(false, "{\"card\": [\"billing\"], \"billing\": [\"name\"]}", "{\"card\": 1, \"billing\": \"y\"}")]
        [InlineData(false, "{\"card\": {\"properties\": {\"billing\": {\"type\": \"string\"}}}}", "{\"card\": 1}")]
        public void Dependencies(bool valid, string dependencies, string instance_text)
        {
            Check(valid, "{\"type\": \"object\", \"properties\": {\"name\": {\"type\": \"string\"}, \"card\": {\"type\": \"integer\"}, \"billing\": {\"type\": \"string\"}}, \"dependencies\": " + dependencies + "}", instance_text);
        }

        [Fact]
        public void DependenciesHoldInArrayItems()
        {
            // The dependency sits in the item schema, and each array item is checked against it.
            // This item carries both card and billing, so it passes.
            CheckProperty(true, "{\"type\": \"array\", \"items\": {\"type\": \"object\", \"properties\": {\"card\": {\"type\": \"integer\"}, \"billing\": {\"type\": \"string\"}}, \"dependencies\": {\"card\": [\"billing\"]}}}",
                "[{\"card\": 1, \"billing\": \"y\"}]");
        }

        [Theory]
        [InlineData(true, "{\"type\": \"integer\", \"maximum\": 9}", "{\"x\": 5, \"a\": \"p\"}")]
        [InlineData(false, "{\"type\": \"integer\", \"maximum\": 9}", "{\"x\": 50, \"a\": \"p\"}")]
        [InlineData(true, "{\"anyOf\": [{\"type\": \"string\"}, {\"type\": \"integer\"}]}", "{\"a\": \"p\", \"x\": \"y\"}")]
        [InlineData(false, "{\"anyOf\": [{\"type\": \"string\"}, {\"type\": \"integer\"}]}", "{\"a\": \"p\", \"x\": true}")]
        public void AdditionalProperties(bool valid, string additional_schema, string instance_text)
        {
            // Every property other than "a" is checked against additionalProperties. Property x
            // passes with 5 and fails with 50 against maximum 9. The anyOf accepts "y" as a string
            // but refuses true.
            Check(valid, "{\"type\": \"object\", \"properties\": {\"a\": {\"type\": \"string\"}}, \"additionalProperties\": " + additional_schema + "}", instance_text);
        }

        [Theory]
        [InlineData(true, "{\"n_1\": 5, \"s_1\": \"x\"}")]
        [InlineData(false, "{\"n_1\": 12}")]
        [InlineData(false, "{\"n_1\": 5, \"n_2\": 12}")]
        public void PatternProperties(bool valid, string instance_text)
        {
            // Each property name is matched against the regular expressions: n_ names must be
            // integers of at most 9, and s_ names must be strings. One n_ value above 9 refuses
            // the whole instance, even when another n_ value is valid.
            Check(valid, "{\"type\": \"object\", \"patternProperties\": {\"^n_[0-9]*$\": {\"type\": \"integer\", \"maximum\": 9}, \"^s_[0-9]*$\": {\"type\": \"string\"}}}", instance_text);
        }

        [Fact]
        public void ConstructorsRefuseContradictoryArguments()
        {
            // Each call passes a negative number, a first number above a second one, a zero, or
            // numbers alongside a STRING type. Each must be refused by the constructor, with no
            // deserialize involved.
            Assert.Throws<ArgumentException>(() => new JsonSchemaObject("s", -1, null, null));
            Assert.Throws<ArgumentException>(() => new JsonSchemaObject("s", 5, 3, null));
            Assert.Throws<ArgumentException>(() => new JsonSchemaObject("n", JSON_TYPE.NUMBER, 5D, 3D, null));
            Assert.Throws<ArgumentException>(() => new JsonSchemaObject("n", JSON_TYPE.NUMBER, null, null, 0D, ""));
            Assert.Throws<ArgumentException>(() => new JsonSchemaObject("n", JSON_TYPE.STRING, null, null, null));
            Assert.Throws<ArgumentException>(() => new JsonSchemaObject("a", null, -1, false, true));
            Assert.Throws<ArgumentException>(() => new JsonSchemaObject("a", 4, 1, false, true));
        }
    }
}
