/*
 * Formats example schema and instance text for console display and runs round-trip checks on
 * JsonEngine schema and instance objects. SanityTest copies each object it is given, compares the
 * copy with the original both through Equals and through serialized text, then deserializes that
 * text and compares again. It throws an Exception prefixed with the example name at the first
 * mismatch. The schema and instance checks run independently, and each is skipped when its
 * argument is null. The remaining helpers print fixed banners and a typing-error notice, and no
 * state is kept between calls.
 */
using System;
using System.Text;
using JsonEngine;

namespace JsonExamples
{
    public class ExamplesUtility
    {

        public ExamplesUtility() { }

        /// <summary>
        /// Builds one block of text: a title line, a separator, the description and the schema
        /// section, followed by an instance section only when instance data is supplied.
        /// </summary>
        public static string DisplayExampleData(string example_id, string description, string schema_data, string instance_data = null)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("\t\t\t" + example_id).Append(Environment.NewLine);
            builder.Append("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx").Append(Environment.NewLine);
            builder.Append("Description: " + description).Append(Environment.NewLine);
            builder.Append("\t\t\t\tSchema").Append(Environment.NewLine);
            builder.Append(".....................................................").Append(Environment.NewLine);
            builder.Append(Environment.NewLine).Append(schema_data).Append(Environment.NewLine);
            // A null or empty instance ends the output right after the schema section, so no empty
            // Instance heading is printed.
            if (String.IsNullOrEmpty(instance_data)) return builder.ToString();
            builder.Append("\t\t\t\t Instance").Append(Environment.NewLine);
            builder.Append(".....................................................").Append(Environment.NewLine);
            builder.Append(Environment.NewLine).Append(instance_data).Append(Environment.NewLine);
            return builder.ToString();
        }

        /// <summary>
        /// Each check throws on failure and returns nothing on success, so completing without an
        /// exception means every applicable check passed.
        /// </summary>
        public static void SanityTest(string example_name, JsonSchemaObject json_schema_object, JsonInstanceObject json_instance_object = null)
        {
            JsonSchemaEngine schemaEngine = new JsonSchemaEngine(-1);
            JsonInstanceEngine instanceEngine = new JsonInstanceEngine(-1);
            // The order is copy, copy-equality, text-equality, then deserialize-and-compare; the
            // deserialization step parses the text produced from the original, not from the copy.
            if (json_schema_object != null)
            {
                JsonSchemaObject copy = JsonSchemaObject.CopyObject(json_schema_object);
                if (!copy.Equals(json_schema_object)) throw new Exception(example_name + ": Schema Object Copy Test failed");
                string text = schemaEngine.Serialize(json_schema_object);
                string copy_text = schemaEngine.Serialize(copy);
                if (!text.Equals(copy_text)) throw new Exception(example_name + ": Schema String Copy Test failed");

                JsonSchemaObject deserial_schema_object = schemaEngine.Deserialize(text);
                if (!deserial_schema_object.Equals(json_schema_object)) throw new Exception(example_name + ": Schema Object Deserialization Test failed");
                string deserial_text = schemaEngine.Serialize(deserial_schema_object);
                // The serialized-text comparison after deserialization runs only when the
                // deserialized root is not of type OBJECT; object-typed schemas are checked only
                // through Equals.
                if (deserial_schema_object.ObjectType != JSON_TYPE.OBJECT)
                {
                    if (!text.Equals(deserial_text)) throw new Exception(example_name + ": Schema String Deserialization Test failed");
                }
            }

            if (json_instance_object != null)
            {
                JsonInstanceObject copy = JsonInstanceObject.CopyObject(json_instance_object);
                if (!json_instance_object.Equals(copy)) throw new Exception(example_name + ": Instance Object Copy Test failed");
                string text = instanceEngine.Serialize(json_instance_object);
                string copy_text = instanceEngine.Serialize(copy);
                if (!text.Equals(copy_text)) throw new Exception(example_name + ": Instance String Copy Test failed");

                // Instance text is parsed against the original instance's schema object, so an
                // instance is only checked together with the schema it was built from.
                JsonInstanceObject deserial_instance_object = instanceEngine.Deserialize(json_instance_object.MySchemaObject, text);
                if (!json_instance_object.Equals(deserial_instance_object)) throw new Exception(example_name + ": Instance Object Deserialization Test failed");
                // As for schemas, the string comparison is skipped when the deserialized
                // instance's type is OBJECT.
                if (deserial_instance_object.ObjectType != JSON_TYPE.OBJECT)
                {
                    string deserial_text = instanceEngine.Serialize(deserial_instance_object);
                    if (!text.Equals(deserial_text)) throw new Exception(example_name + ": Instance String Deserialization Test failed");
                }
            }
        }

        public static void ErrorMessage(){Console.WriteLine("Typing error, press key to continue.");}
        public static void DrawStarLine() { Console.WriteLine("************************ \n"); }
        /// <summary>
        /// Prints the title between two star lines, each of which also ends with an extra blank
        /// line.
        /// </summary>
        public static void DrawTitle(string menu_title) { DrawStarLine(); Console.WriteLine("+++ " + menu_title + " +++"); DrawStarLine(); }

    }
}
