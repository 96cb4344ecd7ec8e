/*
 * Runs an interactive console menu of JSON Schema demonstrations built on the JsonEngine library.
 * Each example builds a tree of JsonSchemaObject nodes, usually also a tree of JsonInstanceObject
 * values checked against it, then serializes them through the two engines held in fields and
 * prints the result. DoExample2Menu reads a number and calls one of eighteen example methods or
 * SanityTest, looping until the number equal to _max_menu_items is entered. Every example takes a
 * display_output flag; passing false skips its console output, which is how SanityTest reruns them
 * all in one pass. The examples share the string fields, the scratch instance list and the schema
 * engine, so each one clears both strings first, and Example_2_4 can leave a replacement schema
 * engine in place for later calls.
 */
using System;
using System.Collections.Generic;
using JsonEngine;

namespace JsonExamples
{
    ///--------------------------------------------------------------------------------------------
    /// <summary>
    /// This class Serializes/Deserializes JSON Referencing data
    /// </summary>
    ///--------------------------------------------------------------------------------------------
    public class JsonExamplesPart2
    {
        /// <summary> Menu Items </summary>
        const int _max_menu_items = 20;

        /// <summary> JSON engines </summary>
        private JsonSchemaEngine _json_schema_engine = null;
        /// <summary>
        /// The instance engine is assigned only in the constructor and is reused by every example
        /// that serializes an instance. The schema engine field above can be replaced at run time
        /// by Example_2_4.
        /// </summary>
        private JsonInstanceEngine _json_instance_engine = null;

        /// <summary> data loader </summary>
        private string _schema_string = string.Empty;
        /// <summary>
        /// Cleared at the start of every example. Examples 2_1 to 2_4 never fill it; they pass a
        /// literal empty string for the instance part of the display instead.
        /// </summary>
        private string _instance_string = string.Empty;
        /// <summary>
        /// Rebuilt by plain assignment at the start of each description block, so text from an
        /// earlier example cannot carry over. Example_2_18 also builds it when display_output is
        /// false.
        /// </summary>
        private string _example_description = string.Empty;

        /// <summary> test data </summary>
        private List<JsonInstanceObject> _instance_object_list = null;
        

        /// <summary> This is the Default Constructor </summary>
        public JsonExamplesPart2 ()
        {
            // Both engines are built with the same -1 argument. The schema engine made here serves
            // every example until Example_2_4, run with display_output true, stores a fresh one in
            // this field. The fresh engine is then kept for the rest of the object's life.
            _json_schema_engine = new JsonSchemaEngine(-1);
            _json_instance_engine = new JsonInstanceEngine(-1);
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method loads and shows the main menu for part 2 of examples
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        public void DoExample2Menu()
        {
            // Starts at 0 so the loop condition (input not equal to 20) holds on first entry,
            // before anything has been read.
            int _user_input = 0;
            bool _convert_number = false;
            
            // The loop ends only after an iteration in which the parsed input equals
            // _max_menu_items. That last iteration still prints the exit prompt and waits for a
            // key before the condition is checked again.
            while (_user_input != _max_menu_items)
            {
                // The screen is cleared at the top of each pass, so the previous example's output
                // stays visible only until the key press at the bottom of the loop.
                Console.Clear();
                ExamplesUtility.DrawTitle("Examples Part 2");
                DrawExample2Menu(_max_menu_items);

                // int.TryParse sets _user_input to 0 when parsing fails, for example on letters or
                // an empty line. A bad entry therefore reaches the else branch with _user_input
                // equal to 0, which later selects the return-to-menu prompt and keeps the loop
                // running.
                _convert_number = int.TryParse(Console.ReadLine(), out _user_input);
                if (_convert_number)
                {
                    // Choices 1 to 18 map one-to-one onto the example methods, and 19 runs
                    // SanityTest. Every other parsed number, including the exit number, falls into
                    // default. New examples need a case here, a line in DrawExample2Menu and a
                    // case in SanityTest.
                    switch (_user_input)
                    {
                        case 1: Example_2_1(); break;
                        case 2: Example_2_2(); break;
                        case 3: Example_2_3(); break;
                        case 4: Example_2_4(); break;
                        case 5: Example_2_5(); break;
                        case 6: Example_2_6(); break;
                        case 7: Example_2_7(); break;
                        case 8: Example_2_8(); break;
                        case 9: Example_2_9(); break;
                        case 10: Example_2_10(); break;
                        case 11: Example_2_11(); break;
                        case 12: Example_2_12(); break;
                        case 13: Example_2_13(); break;
                        case 14: Example_2_14(); break;
                        case 15: Example_2_15(); break;
                        case 16: Example_2_16(); break;
                        case 17: Example_2_17(); break;
                        case 18: Example_2_18(); break;
                        case 19: SanityTest(); break;

                        // The exit number reaches default because it has no case of its own. The
                        // check stops it from being reported as an error, while 0, negative
                        // numbers and numbers above 20 such as 25 are all reported.
                        default:
                            {
                                if (_user_input != _max_menu_items)
                                {
                                    ExamplesUtility.ErrorMessage();
                                }
                                break;
                            }
                    }
                }
                else
                {
                    // Non-numeric input is reported here. Because TryParse left _user_input at 0,
                    // the loop does not exit.
                    ExamplesUtility.ErrorMessage();
                }

                // The prompt depends only on the value. Anything below 20, including the 0 left by
                // a failed parse and negative numbers, asks to return to the menu. Exactly 20 asks
                // to exit. Above 20, for example 25, neither line is printed, but the key wait
                // below still happens.
                if (_user_input < _max_menu_items)
                    Console.WriteLine("Press the Enter/Return Key for Menu");
                else if (_user_input == _max_menu_items)
                    Console.WriteLine("Press the Enter/Return Key to Exit");

                // pause before redisplaying (if no key hit buffer any key hits )
                Console.ReadKey();
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// Draws the menu for part 2 of examples
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void DrawExample2Menu(int max_items)
        {
            // The colour change holds for every line written until Console.ResetColor at the end
            // of this method. The menu therefore prints in yellow, and the prompts DoExample2Menu
            // writes afterwards use the default colours.
            Console.ForegroundColor = ConsoleColor.Yellow;

            ExamplesUtility.DrawStarLine ();
            // The numbers printed here are fixed text. They must stay in step with the switch in
            // DoExample2Menu and the switch in SanityTest, since nothing ties them together in
            // code.
            Console.WriteLine("  1. REF Schema Demo (Example_2_1)");
            Console.WriteLine("  2. Internal REF Schema Demo (Example_2_2)");
            Console.WriteLine("  3. Definitions REF Schema Demo (Example_2_3)");
            Console.WriteLine("  4. External REF Schema Demo (Example_2_4)");

            Console.WriteLine("  5. ARRAY Unique, Minimum and Maximum Items (Example_2_5)");
            Console.WriteLine("  6. ARRAY Tuple Demo (Example_2_6)");
            Console.WriteLine("  7. ARRAY Boolean Additional Items Demo (Example_2_7)");
            Console.WriteLine("  8. ARRAY Schema Additional Items Demo (Example_2_8)");

            Console.WriteLine("  9. OBJECT Boolean Additional Properties Demo (Example_2_9)");
            Console.WriteLine(" 10. OBJECT Schema Additional Properties Demo (Example_2_10)");
            Console.WriteLine(" 11. OBJECT Required, Minimum and Maximum Properties Demo (Example_2_11)");
            Console.WriteLine(" 12. OBJECT Dependencies Demo (Example_2_12)");

            Console.WriteLine(" 13. OBJECT Pattern Properties Demo  (Example_2_13)");
            Console.WriteLine(" 14. OBJECT Pattern Properties OBJECT Demo  (Example_2_14)");
            Console.WriteLine(" 15. OBJECT Pattern Properties ARRAY  Demo  (Example_2_15)");
            Console.WriteLine(" 16. OBJECT Pattern Properties ARRAY Tuple Demo (Example_2_16)");

            Console.WriteLine(" 17. JSON Schema Constriant Demo (Example_2_17)");
            Console.WriteLine(" 18. JSON Schema Constriant Advance Demo (Example_2_18)");
            Console.WriteLine(" 19. Sanity Test");
            // Only the exit line and the prompt below take max_items. Changing _max_menu_items
            // renumbers the exit choice here, while choices 1 to 19 stay hard-coded.
            Console.WriteLine(" {0}. Exit Example Part 2", max_items);

            ExamplesUtility.DrawStarLine();
            Console.WriteLine("Make your choice: type 1, 2,... or {0} for exit", max_items);
            ExamplesUtility.DrawStarLine();
            
            // reset colors
            Console.ResetColor();
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates REF Demo Schema
        /// </summary>
        ///--------------------------------------------------------------------------------------------
		private void Example_2_1(bool display_output = true)
        {
            // Clearing both shared strings first means that stale text from an earlier example is
            // never shown. In this example _schema_string stays empty whenever display_output is
            // false, because serialization happens only inside the display branch.
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // create schema of numbers
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "refExamples", "REF Demo Schema", "ExampleID-021", true);
            // The three integer properties are built identically: same name-free arguments 200,
            // 500 and 20, both exclusive flags set, differing only in property name. They are
            // three independent objects, in contrast to the reference examples that follow, where
            // one integer schema is written once and pointed to.
            JsonSchemaObject _integer_schema_object = new JsonSchemaObject("integerOne", JSON_TYPE.INTEGER, 200D, 500D, 20D, string.Empty, true);
            _integer_schema_object.ExclusiveMinimum = true;
            _integer_schema_object.ExclusiveMaximum = true;
            JsonSchemaObject _integer_schema_object_b = new JsonSchemaObject("integerTwo", JSON_TYPE.INTEGER, 200D, 500D, 20D, string.Empty, true);
            _integer_schema_object_b.ExclusiveMinimum = true;
            _integer_schema_object_b.ExclusiveMaximum = true;
            JsonSchemaObject _integer_schema_object_c = new JsonSchemaObject("integerThree", JSON_TYPE.INTEGER, 200D, 500D, 20D, string.Empty, true);
            _integer_schema_object_c.ExclusiveMinimum = true;
            _integer_schema_object_c.ExclusiveMaximum = true;
            // One AddObjects call attaches all three siblings to the root. They must be in place
            // before the sanity test and serialization below, since both work from the root.
            _json_schema_object.AddObjects(new List<JsonSchemaObject>() { _integer_schema_object, _integer_schema_object_b, _integer_schema_object_c });

            // sanity test
            ExamplesUtility.SanityTest("Example 2_1", _json_schema_object, null);

            // serialize
            if (display_output)
            {
                // A sanity run of this example builds and checks the tree but produces no schema
                // string, because this serialization sits inside the display branch.
                _schema_string = _json_schema_engine.Serialize(_json_schema_object);

                // example description
                _example_description = "Demonstrates The following:";
                // Environment.NewLine puts the platform's line break between the heading and the
                // numbered point. Every example in this file builds its description this way.
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Schema Referencing 1";

                // display
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_1", _example_description, _schema_string, string.Empty));
            }

        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates Internal REF Demo Schema
        /// </summary>
        ///--------------------------------------------------------------------------------------------
		private void Example_2_2(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // create schema of numbers
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "refExamples", "REF Demo Schema", "ExampleID-022", true);
            JsonSchemaObject _integer_schema_object = new JsonSchemaObject("integerOne", JSON_TYPE.INTEGER, 200D, 500D, 20D, string.Empty, true);
            _integer_schema_object.ExclusiveMinimum = true;
            _integer_schema_object.ExclusiveMaximum = true;
            // The ID must be set before the two pointer objects below are created, because their
            // constructors receive the value ObjectID holds at that moment. Setting it later would
            // give them whatever ObjectID held before.
            _integer_schema_object.ObjectID = "integer_id_001";

            // internal referencing
            JsonSchemaObject _integer_schema_object_b = new JsonSchemaObject("integerTwo", JSON_POINTER_TYPE.INTERNAL, _integer_schema_object.ObjectID, string.Empty, true);
            // Both INTERNAL pointers carry integerOne's ID as their target. Only integerOne holds
            // the numeric constraints, and the other two properties refer to it. All three are
            // children of the same root, so the target sits in the same document as the pointers.
            JsonSchemaObject _integer_schema_object_c = new JsonSchemaObject("integerThree", JSON_POINTER_TYPE.INTERNAL, _integer_schema_object.ObjectID, string.Empty, true);
            _json_schema_object.AddObjects(new List<JsonSchemaObject>() { _integer_schema_object, _integer_schema_object_b, _integer_schema_object_c });

            // serialize
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            // Unlike Example_2_1, the schema string is produced whatever display_output is. A
            // sanity run therefore still serializes the internal references; only the round trip
            // below is skipped.
            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Schema Internal Referencing";

                // display
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_2", _example_description, _schema_string, string.Empty));

                // do expanded schema
                Console.WriteLine("-------------------------Expanded Schema-------------------------------------");
                // The printed text is parsed back into an object tree by the same engine and
                // serialized again. The second string is printed under the Expanded Schema header
                // so it can be compared with the first.
                JsonSchemaObject _primal_object = _json_schema_engine.Deserialize(_schema_string);
                string _expanded = _json_schema_engine.Serialize(_primal_object);
                Console.WriteLine(_expanded);
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates Definition REF Demo Schema
        /// </summary>
        ///--------------------------------------------------------------------------------------------
		private void Example_2_3(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // create schema of numbers
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "refExamples", "REF Demo Schema", "ExampleID-023", true);
            // This integer schema is named integerDef and goes in through AddDefinition rather
            // than AddObjects. It is therefore not a direct property of the root; the three
            // properties below reach it only through pointers.
            JsonSchemaObject _integer_schema_object = new JsonSchemaObject("integerDef", JSON_TYPE.INTEGER, 200D, 500D, 20D, string.Empty, true);
            _integer_schema_object.ExclusiveMinimum = true;
            _integer_schema_object.ExclusiveMaximum = true;
            _json_schema_object.AddDefinition(_integer_schema_object);

            // definition referencing
            JsonSchemaObject _integer_schema_object_b = new JsonSchemaObject("integerOne",
                JSON_POINTER_TYPE.DEFINITIONS, _integer_schema_object.ObjectName, string.Empty, true);

            // DEFINITIONS pointers receive the definition's ObjectName (integerDef) as their
            // target, whereas the INTERNAL pointers in Example_2_2 received an ObjectID. Each
            // pointer is a separate object with its own property name.
            JsonSchemaObject _integer_schema_object_c = new JsonSchemaObject("integerTwo",
                JSON_POINTER_TYPE.DEFINITIONS, _integer_schema_object.ObjectName, string.Empty, true);
            
            JsonSchemaObject _integer_schema_object_d = new JsonSchemaObject("integerThree",
                JSON_POINTER_TYPE.DEFINITIONS, _integer_schema_object.ObjectName, string.Empty, true);

            // Only the three pointer properties are attached as children. The definition stays on
            // the root through the AddDefinition call above.
            _json_schema_object.AddObjects(new List<JsonSchemaObject>() { _integer_schema_object_b, _integer_schema_object_c, _integer_schema_object_d});

            // serialize
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Schema Definition Referencing";

                // display
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_3", _example_description, _schema_string, string.Empty));

                // do expanded schema
                JsonSchemaObject _primal_object = _json_schema_engine.Deserialize(_schema_string);

                // Here Deserialize runs before the header is printed, the reverse of Example_2_2.
                // An exception from Deserialize therefore appears before the header is written.
                Console.WriteLine("-------------------------Expanded Schema-------------------------------------");
                string _expanded = _json_schema_engine.Serialize(_primal_object);
                Console.WriteLine(_expanded);
            }

        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates External REF Demo Schema
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_4(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // create schema of numbers
            string _external_object_id = "integer_id_024";
            // Each pointer target below is this string with the object ID appended directly and no
            // separator added in code. Whatever delimiter the target needs must therefore already
            // be the final character of _external_url.
            string _external_url = "http://x.y.z/rootschema.json#";
            // The external integer schema is given false as its last argument, unlike the true
            // passed for the three pointer properties. It is also given the ID that the pointer
            // targets append to the URL.
            JsonSchemaObject _json_schema_object_4 = new JsonSchemaObject("integerExternal", JSON_TYPE.INTEGER, 200D, 500D, 20D, string.Empty, false);
            _json_schema_object_4.ExclusiveMinimum = true;
            _json_schema_object_4.ExclusiveMaximum = true;
            _json_schema_object_4.ObjectID = _external_object_id;
            // This root takes the URL in the position where the other roots pass an example ID
            // string. Its identifier therefore equals the prefix used in the pointer targets
            // below.
            JsonSchemaObject _external_root = new JsonSchemaObject(JSON_VERSION.V4, "refExamples", "External Schema", _external_url, true);
            _external_root.AddObject(_json_schema_object_4);
            _schema_string = _json_schema_engine.Serialize(_external_root);

            // The demo root holds only pointers. The external root and its integer schema are
            // never added to it; they reach the engine only through AddSchemaRef in the display
            // branch.
            JsonSchemaObject _json_schema_object_0 = new JsonSchemaObject(JSON_VERSION.V4, "refExamples", "REF Demo Schema", "ExampleID-024", true);

            // create schemas
            JsonSchemaObject _json_schema_object_1 = new JsonSchemaObject("integerOne",
                JSON_POINTER_TYPE.EXTERNAL, _external_url + _external_object_id, string.Empty, true);
            // All three pointers use a target string built by concatenation at each call. They
            // hold no reference to the external root object, only its identifier plus the object
            // ID.
            JsonSchemaObject _json_schema_object_2 = new JsonSchemaObject("integerTwo",
                JSON_POINTER_TYPE.EXTERNAL, _external_url + _external_object_id, string.Empty, true);
            JsonSchemaObject _json_schema_object_3 = new JsonSchemaObject("integerThree",
                JSON_POINTER_TYPE.EXTERNAL, _external_url + _external_object_id, string.Empty, true);
            _json_schema_object_0.AddObjects(new List<JsonSchemaObject>() { _json_schema_object_1, _json_schema_object_2, _json_schema_object_3 });

            // serialize
            _schema_string = _json_schema_engine.Serialize(_json_schema_object_0);

            // In a sanity run this whole block is skipped. The engine is then neither replaced nor
            // given the external root, and deserialization of the EXTERNAL pointers is never
            // attempted.
            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Schema External Referencing";

                // display
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_4", _example_description, _schema_string, string.Empty));

                // add external block so we can deserialize; a new engine each time, as an ID registers only once
                _json_schema_engine = new JsonSchemaEngine(-1);
                // Registering the external root before Deserialize gives the engine the schema
                // that the EXTERNAL pointer targets name. The replacement engine stays in
                // _json_schema_engine afterwards, so every later example, and every later run of
                // this one, serializes with it.
                _json_schema_engine.AddSchemaRef(_external_root);

                // do expanded schema
                JsonSchemaObject _primal_object = _json_schema_engine.Deserialize(_schema_string);

                Console.WriteLine("-------------------------Expanded Schema-------------------------------------");
                string _expanded = _json_schema_engine.Serialize(_primal_object);
                Console.WriteLine(_expanded);
            }

        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates ARRAY Max, Min Items of array
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_5(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // create array of ints
            JsonSchemaObject _integer_schema_object = new JsonSchemaObject("integerObject", JSON_TYPE.INTEGER, null, null, null, string.Empty, false);
            // The array schema gets 1 and 4 as its integer arguments plus two true flags. The menu
            // labels this choice Unique, Minimum and Maximum Items.
            JsonSchemaObject _array_schema_object = new JsonSchemaObject("arrayObject", 1, 4, true, true, string.Empty, true);
            // The integer schema is the array's item schema. It is also the schema each instance
            // element is built from, so the item definition and the elements share one schema
            // object.
            _array_schema_object.AddObject(_integer_schema_object);

            // create schema root
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "arrayExamples", "Array Demo Schema", "ExampleID-025", true);
            _json_schema_object.AddObject(_array_schema_object);
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            // create instance
            _instance_object_list = new List<JsonInstanceObject>();
            // Four elements valued 1, 2, 3 and 4 (_index + 1 for _index 0 to 3). The values are
            // all distinct, and the count equals the 4 given to the array schema.
            int _items_count = 4;
            for (int _index = 0; _index < _items_count; _index++)
            {
                _instance_object_list.Add(new JsonInstanceObject(_integer_schema_object, _index + 1));
            }
            // The array instance is constructed from the four-element list first. Only then is the
            // list cleared and refilled with that array alone, to serve as the root's child list.
            JsonInstanceObject _array_object = new JsonInstanceObject(_array_schema_object, _instance_object_list);
            _instance_object_list.Clear();
            _instance_object_list.Add(_array_object);
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object, _instance_object_list);

            // sanity test
            ExamplesUtility.SanityTest("Example 2_5", _json_schema_object, _json_instance_object);

            // serialize
            if (display_output)
            {
                // Instance serialization, like the schema serialization in Example_2_1, runs only
                // when output is wanted. The schema string above is serialized on every call.
                _instance_string = _json_instance_engine.Serialize(_json_instance_object);

                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: The use of the Unique, Maximum and Mininmum Items Attributes of a JSON ARRAY type";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_5", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates ARRAY tuple of array
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_6(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // house number
            JsonSchemaObject _int_schema_object = new JsonSchemaObject("houseNumber", JSON_TYPE.INTEGER, string.Empty, true);

            // street
            JsonSchemaObject _string_schema_object = new JsonSchemaObject("streetName", JSON_TYPE.STRING, string.Empty, true);

            // street type
            JsonSchemaObject _string_schema_object_1 = new JsonSchemaObject("streetType", JSON_TYPE.STRING, string.Empty, true);
            // The streetType and direction instance values below are taken from these enum lists.
            // Every AddEnumList call in this file passes the same -1.
            _string_schema_object_1.AddEnumList(new List<string>() { "Street", "Avenue", "Boulevard" }, -1);

            // direction
            JsonSchemaObject _string_schema_object_2 = new JsonSchemaObject("direction", JSON_TYPE.STRING, string.Empty, true);
            _string_schema_object_2.AddEnumList(new List<string>() { "NW", "NE", "SW", "SE" }, -1);

            // create array of objects
            JsonSchemaObject _array_schema_object = new JsonSchemaObject("arrayObject", null, null, true, true, string.Empty, true);
            // Four item schemas are added one at a time, in the order house number, street name,
            // street type, direction. The instance elements below are added in the same order, so
            // each value sits at the index of the schema it was built from.
            _array_schema_object.AddObject(_int_schema_object);
            _array_schema_object.AddObject(_string_schema_object);
            _array_schema_object.AddObject(_string_schema_object_1);
            _array_schema_object.AddObject(_string_schema_object_2);

            // create schema root
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "arrayExamples", 
                "Array Tuple Demo Schema", "ExampleID-026", true);
            _json_schema_object.AddObject(_array_schema_object);
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            // create instance
            _instance_object_list = new List<JsonInstanceObject>();
            // Each element is built from the schema at its own position: the integer 1600 comes
            // first from the house-number schema, and the direction value NW comes last from the
            // direction schema.
            _instance_object_list.Add(new JsonInstanceObject(_int_schema_object, 1600));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object, "Pennsylvania"));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_1, "Avenue"));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_2, "NW"));
            JsonInstanceObject _array_object = new JsonInstanceObject(_array_schema_object, _instance_object_list);
            _instance_object_list.Clear();
            _instance_object_list.Add(_array_object);
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object, _instance_object_list);

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

            // sanity test
            ExamplesUtility.SanityTest("Example 2_6", _json_schema_object, _json_instance_object);

            // Both strings are serialized before the sanity test, whatever display_output is. By
            // contrast, Example_2_5 serializes its instance only for display.
            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Array Tuple";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_6", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates ARRAY additional items
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_7(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // house number
            JsonSchemaObject _int_schema_object = new JsonSchemaObject("houseNumber", JSON_TYPE.INTEGER, string.Empty, true);

            // street
            JsonSchemaObject _string_schema_object = new JsonSchemaObject("streetName", JSON_TYPE.STRING, string.Empty, true);

            // street type
            JsonSchemaObject _string_schema_object_1 = new JsonSchemaObject("streetType", JSON_TYPE.STRING, string.Empty, true);
            _string_schema_object_1.AddEnumList(new List<string>() { "Street", "Avenue", "Boulevard" }, -1);

            // direction
            JsonSchemaObject _string_schema_object_2 = new JsonSchemaObject("direction", JSON_TYPE.STRING, string.Empty, true);
            _string_schema_object_2.AddEnumList(new List<string>() { "NW", "NE", "SW", "SE" }, -1);

            // state
            JsonSchemaObject _string_schema_object_3 = new JsonSchemaObject("state", JSON_TYPE.STRING, string.Empty, true);

            // create array of objects
            JsonSchemaObject _array_schema_object = new JsonSchemaObject("arrayObject", null, null, true, true, string.Empty, true);
            // Only four schemas are added to the array; the state schema is built but left out.
            // The array's flag argument in the position that Example_2_8 fills with a schema is
            // true here.
            _array_schema_object.AddObject(_int_schema_object);
            _array_schema_object.AddObject(_string_schema_object);
            _array_schema_object.AddObject(_string_schema_object_1);
            _array_schema_object.AddObject(_string_schema_object_2);

            // create schema root
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "arrayExamples", "Array Tuple Demo Schema",
                "ExampleID-027", true);
            _json_schema_object.AddObject(_array_schema_object);
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            // create instance
            _instance_object_list = new List<JsonInstanceObject>();
            _instance_object_list.Add(new JsonInstanceObject(_int_schema_object, 1600));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object, "Pennsylvania"));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_1, "Avenue"));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_2, "NW"));
            // The fifth element uses the state schema, which is not one of the array's four
            // positions. The instance therefore carries one item beyond the tuple. The menu labels
            // this choice Boolean Additional Items.
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_3, "Washington"));
            JsonInstanceObject _array_object = new JsonInstanceObject(_array_schema_object, _instance_object_list);
            _instance_object_list.Clear();
            _instance_object_list.Add(_array_object);
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object, _instance_object_list);

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

             // sanity test
            ExamplesUtility.SanityTest("Example 2_7", _json_schema_object, _json_instance_object);

            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: Array Additional Items";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_7", _example_description, _schema_string, _instance_string));
            }

        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates ARRAY additional items schema
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_8(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // house number
            JsonSchemaObject _int_schema_object = new JsonSchemaObject("houseNumber", JSON_TYPE.INTEGER, string.Empty, true);

            // street
            JsonSchemaObject _string_schema_object = new JsonSchemaObject("streetName", JSON_TYPE.STRING, string.Empty, true);

            // street type
            JsonSchemaObject _string_schema_object_1 = new JsonSchemaObject("streetType", JSON_TYPE.STRING, string.Empty, true);
            _string_schema_object_1.AddEnumList(new List<string>() { "Street", "Avenue", "Boulevard" }, -1);

            // direction
            JsonSchemaObject _string_schema_object_2 = new JsonSchemaObject("direction", JSON_TYPE.STRING, string.Empty, true);
            _string_schema_object_2.AddEnumList(new List<string>() { "NW", "NE", "SW", "SE" }, -1);

            // state
            JsonSchemaObject _string_schema_object_3 = new JsonSchemaObject("state", JSON_TYPE.STRING, string.Empty, true);

            // create array of objects
            JsonSchemaObject _array_schema_object = new JsonSchemaObject("arrayObject", null, null, true, _string_schema_object_3, string.Empty, true);
            // The four-position tuple is the same as in Example_2_7. The only schema-side
            // difference is that the array constructor's fifth argument is the state schema object
            // instead of true.
            _array_schema_object.AddObject(_int_schema_object);
            _array_schema_object.AddObject(_string_schema_object);
            _array_schema_object.AddObject(_string_schema_object_1);
            _array_schema_object.AddObject(_string_schema_object_2);

            // create schema root
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "arrayExamples", "Array Additional Items Demo Schema",
                "ExampleID-028", true);
            _json_schema_object.AddObject(_array_schema_object);
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            // create instance
            _instance_object_list = new List<JsonInstanceObject>();
            _instance_object_list.Add(new JsonInstanceObject(_int_schema_object, 1600));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object, "Pennsylvania"));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_1, "Avenue"));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_2, "NW"));
            // The five elements are the same as in Example_2_7. The extra fifth one is built from
            // the very schema object passed as the array's fifth constructor argument.
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_3, "Washington"));
            JsonInstanceObject _array_object = new JsonInstanceObject(_array_schema_object, _instance_object_list);
            _instance_object_list.Clear();
            _instance_object_list.Add(_array_object);
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object, _instance_object_list);

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

            // sanity test
            ExamplesUtility.SanityTest("Example 2_8", _json_schema_object, _json_instance_object);

            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Object  Boolean Additional Properties";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_8", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates OBJECT additional properties
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_9(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // object 1
            JsonSchemaObject _int_schema_object = new JsonSchemaObject("houseNumber", JSON_TYPE.INTEGER, string.Empty, true);

            // object 2
            JsonSchemaObject _string_schema_object = new JsonSchemaObject("streetName", JSON_TYPE.STRING, string.Empty, true);

            // object 3
            JsonSchemaObject _string_schema_object_1 = new JsonSchemaObject("streetType", JSON_TYPE.STRING, string.Empty, true);
            _string_schema_object_1.AddEnumList(new List<string>() { "Street", "Avenue", "Boulevard" }, -1);

            // object 4
            JsonSchemaObject _string_schema_object_2 = new JsonSchemaObject("direction", JSON_TYPE.STRING, string.Empty, true);
            _string_schema_object_2.AddEnumList(new List<string>() { "NW", "NE", "SW", "SE" }, -1);

            // object 5
            JsonSchemaObject _string_schema_object_3 = new JsonSchemaObject("state", JSON_TYPE.STRING, string.Empty, true);

            // create object of objects
            JsonSchemaObject _json_schema_object_1 = new JsonSchemaObject("jsonObject", null, null, true, string.Empty, true);
            // The object gets four properties; state is built but not added. The object
            // constructor's fourth argument is true, in the position Example_2_10 fills with a
            // schema.
            _json_schema_object_1.AddObject(_int_schema_object);
            _json_schema_object_1.AddObject(_string_schema_object);
            _json_schema_object_1.AddObject(_string_schema_object_1);
            _json_schema_object_1.AddObject(_string_schema_object_2);

            // create schema root
            JsonSchemaObject _json_schema_object_2 = new JsonSchemaObject(JSON_VERSION.V4, "objectExamples", "OBJECT Additional Properties Demo",
                "ExampleID-029", true);
            _json_schema_object_2.AddObject(_json_schema_object_1);
            _schema_string = _json_schema_engine.Serialize(_json_schema_object_2);

            // create instance
            _instance_object_list = new List<JsonInstanceObject>();
            _instance_object_list.Add(new JsonInstanceObject(_int_schema_object, 1600));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object, "Pennsylvania"));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_1, "Avenue"));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_2, "NW"));
            // The instance gives the object five members, the fifth from the undeclared state
            // schema. This is the property-level counterpart of the extra array item in
            // Example_2_7.
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_3, "Washington"));
            // The object instance is constructed from the five-member list first. The list is then
            // cleared and reused to pass that object as the root's single child, the same sequence
            // the array examples use.
            JsonInstanceObject _object_object = new JsonInstanceObject(_json_schema_object_1, _instance_object_list);
            _instance_object_list.Clear();
            _instance_object_list.Add(_object_object);
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object_2, _instance_object_list);

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

            // sanity test
            ExamplesUtility.SanityTest("Example 2_9", _json_schema_object_2, _json_instance_object);

            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Object Boolean Additional Properties";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_9", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates OBJECT additional properties schema
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_10(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // object 1
            JsonSchemaObject _int_schema_object = new JsonSchemaObject("houseNumber", JSON_TYPE.INTEGER, string.Empty, true);

            // object 2
            JsonSchemaObject _string_schema_object = new JsonSchemaObject("streetName", JSON_TYPE.STRING, string.Empty, true);

            // object 3
            JsonSchemaObject _string_schema_object_1 = new JsonSchemaObject("streetType", JSON_TYPE.STRING, string.Empty, true);
            _string_schema_object_1.AddEnumList(new List<string>() { "Street", "Avenue", "Boulevard" }, -1);

            // object 4
            JsonSchemaObject _string_schema_object_2 = new JsonSchemaObject("direction", JSON_TYPE.STRING, string.Empty, true);
            _string_schema_object_2.AddEnumList(new List<string>() { "NW", "NE", "SW", "SE" }, -1);

            // object 5
            JsonSchemaObject _string_schema_object_3 = new JsonSchemaObject("state", JSON_TYPE.STRING, string.Empty, true);

            // create object of objects
            JsonSchemaObject _json_schema_object_1 = new JsonSchemaObject("jsonObject", null, null, _string_schema_object_3,
                string.Empty, true);
            // The four declared properties are the same as in Example_2_9. The jsonObject
            // constructor received the state schema where Example_2_9 passed the boolean true.
            _json_schema_object_1.AddObject(_int_schema_object);
            _json_schema_object_1.AddObject(_string_schema_object);
            _json_schema_object_1.AddObject(_string_schema_object_1);
            _json_schema_object_1.AddObject(_string_schema_object_2);

            // create schema root
            JsonSchemaObject _json_schema_object_2 = new JsonSchemaObject(JSON_VERSION.V4, "objectExamples", "OBJECT Additional Properties Demo",
                "ExampleID-0210", true);
            _json_schema_object_2.AddObject(_json_schema_object_1);
            _schema_string = _json_schema_engine.Serialize(_json_schema_object_2);

            // create instance
            _instance_object_list = new List<JsonInstanceObject>();
            _instance_object_list.Add(new JsonInstanceObject(_int_schema_object, 1600));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object, "Pennsylvania"));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_1, "Avenue"));
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_2, "NW"));
            // The fifth member comes from the state schema again, now the same object handed to
            // the jsonObject constructor above.
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object_3, "Washington"));
            JsonInstanceObject _object_object = new JsonInstanceObject(_json_schema_object_1, _instance_object_list);
            _instance_object_list.Clear();
            _instance_object_list.Add(_object_object);
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object_2, _instance_object_list);

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

            // sanity test
            ExamplesUtility.SanityTest("Example 2_10", _json_schema_object_2, _json_instance_object);

            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Object Schema Additional Properties";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_10", _example_description, _schema_string, _instance_string));
            }


        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates OBJECT required, max, min properties schema
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_11(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // object 1
            JsonSchemaObject _string_schema_object = new JsonSchemaObject("objectString", JSON_TYPE.STRING, string.Empty, true);

            // create object of objects
            JsonSchemaObject _json_schema_object_1 = new JsonSchemaObject("jsonObject", 1, 6, true, string.Empty, true);
            // jsonObject declares a single property, objectString. It was built with 1 and 6 as
            // its numeric arguments and true. The menu labels this choice Required, Minimum and
            // Maximum Properties.
            _json_schema_object_1.AddObject(_string_schema_object);

            // create schema root
            JsonSchemaObject _json_schema_object_2 = new JsonSchemaObject(JSON_VERSION.V4, "objectExamples", "OBJECT Max and Min Properties Demo",
                "ExampleID-0211", true);
            _json_schema_object_2.AddObject(_json_schema_object_1);
            _schema_string = _json_schema_engine.Serialize(_json_schema_object_2);

            // create instance
            _instance_object_list = new List<JsonInstanceObject>();
            _instance_object_list.Add(new JsonInstanceObject(_string_schema_object, "main-string_value"));

            // Four extra members are created in the loop: schemas named extraString-1 to
            // extraString-4 with values extra-string_value1 to extra-string_value4. With the
            // declared member that makes five in total, a count between the 1 and 6 passed to the
            // object schema.
            int _items_count = 4;
            for (int _index = 0; _index < _items_count; _index++)
            {
                // A fresh schema is created on each pass and never added to jsonObject, so these
                // four names exist only in the instance tree.
                JsonSchemaObject _extra_schema_object = new JsonSchemaObject("extraString-" + (_index + 1).ToString(), JSON_TYPE.STRING, string.Empty, true);
                _instance_object_list.Add(new JsonInstanceObject(_extra_schema_object, "extra-string_value" + (_index + 1).ToString()));
            }

            JsonInstanceObject _object_object = new JsonInstanceObject(_json_schema_object_1, _instance_object_list);
            _instance_object_list.Clear();
            _instance_object_list.Add(_object_object);
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object_2, _instance_object_list);

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

             // sanity test
            ExamplesUtility.SanityTest("Example 2_11", _json_schema_object_2, _json_instance_object);

            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Object Required, Minimum and Maximum Properties";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_11", _example_description, _schema_string, _instance_string));
            }

        }

        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates object dependencies
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_12(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // object 1
            JsonSchemaObject _billing_name_object = new JsonSchemaObject("holderName", JSON_TYPE.STRING, string.Empty, false);

            // object 2
            JsonSchemaObject _credit_card_object = new JsonSchemaObject("creditCard", JSON_TYPE.NUMBER, string.Empty, false);

            // object 3
            JsonSchemaObject _billing_address_object = new JsonSchemaObject("billingAddress", JSON_TYPE.STRING, string.Empty, false);

            // create object of objects
            JsonSchemaObject _json_schema_object_1 = new JsonSchemaObject("billingObject", null, null, true,
                string.Empty, true);
            // All three properties were built with false as their last argument, unlike the true
            // used for most properties in the other examples.
            _json_schema_object_1.AddObject(_billing_name_object);
            _json_schema_object_1.AddObject(_credit_card_object);
            _json_schema_object_1.AddObject(_billing_address_object);

            // create dependcies

            List<JsonSchemaObject> _property_list = new List<JsonSchemaObject>();
            // The first dependency pairs creditCard with holderName and billingAddress. The second
            // pairs billingAddress with creditCard. One list object is used for both; it is
            // cleared and refilled between the two JsonSchemaObject constructions.
            _property_list.Add(_billing_name_object);
            _property_list.Add(_billing_address_object);
            JsonSchemaObject _dependency = new JsonSchemaObject(_credit_card_object, _property_list);
            _property_list.Clear();
            _property_list.Add(_credit_card_object);
            JsonSchemaObject _dependency2 = new JsonSchemaObject(_billing_address_object, _property_list);

            // Both dependency objects go in through one AddDependencies call with the PROPERTY
            // kind, so both entries share that kind.
            _json_schema_object_1.AddDependencies(JSON_DEPENDENCY_TYPE.PROPERTY, new List<JsonSchemaObject>() { _dependency, _dependency2 });

            // create schema root
            JsonSchemaObject _json_schema_object_2 = new JsonSchemaObject(JSON_VERSION.V4, "objectExamples", "OBJECT Dependencies Properties Demo",
                "ExampleID-0212", true);
            _json_schema_object_2.AddObject(_json_schema_object_1);
            _schema_string = _json_schema_engine.Serialize(_json_schema_object_2);

            // create instance
            List<JsonInstanceObject> _instance_object_list = new List<JsonInstanceObject>();
            // This method declares its own local _instance_object_list, which hides the field of
            // the same name. The field therefore keeps whatever an earlier example left in it.
            JsonInstanceObject _instance_object = new JsonInstanceObject(_billing_name_object, "Donkey Hotey");
            // 234555554444 is larger than int.MaxValue (2,147,483,647), so C# types this literal
            // as long. The value is paired with creditCard, the NUMBER schema.
            JsonInstanceObject _instance_object2 = new JsonInstanceObject(_credit_card_object, 234555554444);
            JsonInstanceObject _instance_object3 = new JsonInstanceObject(_billing_address_object, "No. 2 North West Street");

            // All three members are supplied, so each of the two dependency-holding properties,
            // creditCard and billingAddress, appears together with every property it was paired
            // with above.
            _instance_object_list.Add(_instance_object);
            _instance_object_list.Add(_instance_object2);
            _instance_object_list.Add(_instance_object3);

            JsonInstanceObject _instance_object_1 = new JsonInstanceObject(_json_schema_object_1, _instance_object_list);

            _instance_object_list.Clear();
            _instance_object_list.Add(_instance_object_1);

            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object_2, _instance_object_list);

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

            // sanity test
            ExamplesUtility.SanityTest("Example 2_12", _json_schema_object_2, _json_instance_object);

            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Object Dependencies";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_12", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates object pattern properties
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_13(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // string schema
            JsonSchemaObject _string_schema = new JsonSchemaObject(string.Empty, 1, 255,
                string.Empty, string.Empty, false);

            // number schema
            JsonSchemaObject _number_schema = new JsonSchemaObject(string.Empty, JSON_TYPE.NUMBER, 1D, 80D,
                5D, string.Empty, false);

            // bool schema
            JsonSchemaObject _boolean_schema = new JsonSchemaObject(string.Empty, JSON_TYPE.BOOLEAN, string.Empty, false);

            // null schema
            JsonSchemaObject _null_schema = new JsonSchemaObject(string.Empty, JSON_TYPE.NULL, string.Empty, false);

            // int64 schema
            JsonSchemaObject _int64_schema = new JsonSchemaObject(string.Empty, JSON_TYPE.INTEGER, string.Empty, false);

            // create schema root
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "objectExamples",
                "OBJECT Pattern Properties Demo", "ExampleID-0213", true);
            // Each pattern schema has an empty name and is registered together with a regular
            // expression. The instance members below are named to fit these expressions: S_24 is
            // S_ followed only by digits, which [a-zA-Z0-9]* accepts.
            _json_schema_object.AddPatternProperty(_string_schema, "S_[a-zA-Z0-9]*");
            _json_schema_object.AddPatternProperty(_number_schema, "N_[a-zA-Z0-9]*");
            _json_schema_object.AddPatternProperty(_boolean_schema, "B_[a-zA-Z0-9]*");
            // The @ before the opening quote makes a C# verbatim literal. The @ inside the quotes
            // is part of the pattern itself, which is why the null member below is named @_35.
            // None of these patterns contains a backslash, so the verbatim form does not change
            // their value.
            _json_schema_object.AddPatternProperty(_null_schema, @"@_[a-zA-Z0-9]*");
            _json_schema_object.AddPatternProperty(_int64_schema, @"I_[a-zA-Z0-9]*");
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);


            // instance list of objects to parent
            JsonInstanceObject _string_object = new JsonInstanceObject(new JsonSchemaObject("S_24", JSON_TYPE.STRING, string.Empty, false), "Donkey Hotey");
            JsonInstanceObject _number_object = new JsonInstanceObject(new JsonSchemaObject("N_25", JSON_TYPE.NUMBER, string.Empty, false), 60);
            JsonInstanceObject _boolean_object = new JsonInstanceObject(new JsonSchemaObject("B_35", JSON_TYPE.BOOLEAN, string.Empty, false), true);
            // The null member is the only one built without a value argument, using the
            // JsonInstanceObject constructor that takes just a schema.
            JsonInstanceObject _null_object = new JsonInstanceObject(new JsonSchemaObject("@_35", JSON_TYPE.NULL, string.Empty, false));
            JsonInstanceObject _int64_object = new JsonInstanceObject(new JsonSchemaObject("I_35", JSON_TYPE.INTEGER, string.Empty, false), 125);

            // create object of objects
            // The list order (number first) differs from the order in which the patterns were
            // added.
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object,
                new List<JsonInstanceObject>() { _number_object, _string_object, _boolean_object, _null_object, _int64_object });

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

             // sanity test
            ExamplesUtility.SanityTest("Example 2_13", _json_schema_object, _json_instance_object);

            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Object Pattern Properties";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_13", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates object pattern properties OBJECT demo
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_14(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // string schema
            JsonSchemaObject _string_schema = new JsonSchemaObject("stringObject", JSON_TYPE.STRING, string.Empty, true);

            // int64 schema
            JsonSchemaObject _int64_schema = new JsonSchemaObject("integerObject", JSON_TYPE.INTEGER, null, null, null, string.Empty, true);

            // object schema
            JsonSchemaObject _object_schema = new JsonSchemaObject(string.Empty, JSON_TYPE.OBJECT, string.Empty, false);
            // The pattern schema is an unnamed OBJECT with two properties, stringObject and
            // integerObject, each built with true as its last argument.
            _object_schema.AddObject(_string_schema);
            _object_schema.AddObject(_int64_schema);

            // create schema root
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "objectExamples", "OBJECT Pattern Properties OBJECT Demo",
                "ExampleID-0214", true);
            // Only one pattern is registered, O_ followed by letters or digits. All three root
            // members below are objects named with that prefix.
            _json_schema_object.AddPatternProperty(_object_schema, "O_[a-zA-Z0-9]*");
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            // instance list
            JsonInstanceObject _string_object = new JsonInstanceObject(_string_schema, "Donkey Hotey");
            // The same two value instances are passed to all three object members below. Each
            // member gets its own new list holding them in integer-then-string order, the reverse
            // of the order in which the schema's properties were added.
            JsonInstanceObject _integer_object = new JsonInstanceObject(_int64_schema, 60);

            // create object of objects
            JsonInstanceObject _object_object = new JsonInstanceObject(new JsonSchemaObject("O_35", JSON_TYPE.OBJECT, string.Empty, false),
                new List<JsonInstanceObject>() { _integer_object, _string_object });

            // O_AQW123 uses both letters and digits after the prefix, while O_35 and O_34 use
            // digits only. All three names fit O_[a-zA-Z0-9]*.
            JsonInstanceObject _object_object2 = new JsonInstanceObject(new JsonSchemaObject("O_AQW123", JSON_TYPE.OBJECT, string.Empty, false),
                 new List<JsonInstanceObject>() { _integer_object, _string_object });

            JsonInstanceObject _object_object3 = new JsonInstanceObject(new JsonSchemaObject("O_34", JSON_TYPE.OBJECT, string.Empty, false),
                new List<JsonInstanceObject>() { _integer_object, _string_object });
           
            // root json object
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object,
                new List<JsonInstanceObject>() { _object_object, _object_object2, _object_object3 });

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

            // sanity test
            ExamplesUtility.SanityTest("Example 2_14", _json_schema_object, _json_instance_object);

            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Object Pattern Properties OBJECT";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_14", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates object pattern properties Array demo
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_15(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // int64 schema
            JsonSchemaObject _int64_schema = new JsonSchemaObject(string.Empty, JSON_TYPE.INTEGER, null, null, null, string.Empty, true);

            // array schema
            JsonSchemaObject _array_schema = new JsonSchemaObject("arrayObject", null, null, true, false, string.Empty, true);
            // The unnamed integer schema is the array's single item schema. The whole array schema
            // is then registered as the pattern schema for member names starting with A_.
            _array_schema.AddObject(_int64_schema);

            // create schema root
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "objectExamples", "OBJECT Pattern Properties ARRAY Demo",
                "ExampleID-0215", true);
            _json_schema_object.AddPatternProperty(_array_schema, "A_[a-zA-Z0-9]*");
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            // instance list
            _instance_object_list = new List<JsonInstanceObject>();
            // Ten elements valued 1 to 10 (_index + 1 for _index 0 to 9), each built from the
            // array's item schema.
            for (int _index = 0; _index < 10; _index++)
                _instance_object_list.Add(new JsonInstanceObject(_int64_schema, _index + 1));

            // create object of objects
            JsonInstanceObject _array_object = new JsonInstanceObject(new JsonSchemaObject("A_35", JSON_TYPE.ARRAY, string.Empty, false), _instance_object_list);
            // A_35 and A_66 are both built from the same ten-element list object, so the two
            // arrays are given identical contents.
            JsonInstanceObject _array_object2 = new JsonInstanceObject(new JsonSchemaObject("A_66", JSON_TYPE.ARRAY, string.Empty, false), _instance_object_list);

            // root json object
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object,
                new List<JsonInstanceObject>() { _array_object, _array_object2 });

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

           
            // sanity test
            ExamplesUtility.SanityTest("Example 2_15", _json_schema_object, _json_instance_object);

            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Object Pattern Properties ARRAY";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_15", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates object pattern properties Array tuple
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_16(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // string schema
            JsonSchemaObject _string_schema = new JsonSchemaObject(string.Empty, JSON_TYPE.STRING, string.Empty, true);

            // int64 schema
            JsonSchemaObject _int64_schema_object = new JsonSchemaObject(string.Empty, JSON_TYPE.INTEGER, null, null, null, string.Empty, true);

            // array schema
            JsonSchemaObject _array_schema_object = new JsonSchemaObject(string.Empty, JSON_TYPE.ARRAY, string.Empty, false);
            // The item order, integer then string, sets the tuple shape. Each instance array below
            // lists the integer element first and the string second to match.
            _array_schema_object.AddObject(_int64_schema_object);
            _array_schema_object.AddObject(_string_schema);

            // create schema root
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "objectExamples", "OBJECT Pattern Properties ARRAY Tuple Demo",
                "ExampleID-0216", true);
            _json_schema_object.AddPatternProperty(_array_schema_object, "T_[a-zA-Z0-9]*");
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            // instance list
            JsonInstanceObject _string_object = new JsonInstanceObject(_string_schema, "Donkey Hotey");
            // These two element instances are reused in all three tuple arrays, each array getting
            // its own new two-element list.
            JsonInstanceObject _int64_object = new JsonInstanceObject(_int64_schema_object, 60);

            // create object of objects
            JsonInstanceObject _array_object = new JsonInstanceObject(new JsonSchemaObject("T_35", JSON_TYPE.ARRAY, string.Empty, false),
                new List<JsonInstanceObject>() { _int64_object, _string_object });

            JsonInstanceObject _array_object2 = new JsonInstanceObject(new JsonSchemaObject("T_AQW123", JSON_TYPE.ARRAY, string.Empty, false),
                 new List<JsonInstanceObject>() { _int64_object, _string_object });

            // T_35, T_AQW123 and T_34 all start with T_ and continue with letters or digits only,
            // so each fits the single pattern registered above.
            JsonInstanceObject _array_object3 = new JsonInstanceObject(new JsonSchemaObject("T_34", JSON_TYPE.ARRAY, string.Empty, false),
                new List<JsonInstanceObject>() { _int64_object, _string_object });

            // root json object
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object,
                new List<JsonInstanceObject>() { _array_object, _array_object2, _array_object3 });

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

           
            // sanity test
            ExamplesUtility.SanityTest("Example 2_16", _json_schema_object, _json_instance_object);


            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Object Pattern Properties ARRAY Tuple";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_16", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates JSON Schema ONEOF constraints
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_17(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // create schema of types
            JsonSchemaObject _string_schema_object = new JsonSchemaObject("stringObject", JSON_TYPE.STRING, string.Empty, false);
            // The integer alternative is the only one built with true as its last argument; the
            // string and boolean alternatives get false.
            JsonSchemaObject _int_schema_object = new JsonSchemaObject("integerObject", JSON_TYPE.INTEGER, null, null, null, string.Empty, true);
            JsonSchemaObject _bool_schema_object = new JsonSchemaObject("boolObject", JSON_TYPE.BOOLEAN, string.Empty, false);

            // create oneof schema
            JsonSchemaObject _oneof_schema_object = new JsonSchemaObject("anonObject", JSON_CONSTRAINT_TYPE.ONEOF, string.Empty, true);
            // The three alternatives become children of the ONEOF constraint object named
            // anonObject, which is then the root's single child.
            _oneof_schema_object.AddObject(_string_schema_object);
            _oneof_schema_object.AddObject(_int_schema_object);
            _oneof_schema_object.AddObject(_bool_schema_object);

            // create root schema
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "ConstraintExamples", "OBJECT Constraint Demo", "ExampleID-0217", true);
            _json_schema_object.AddObject(_oneof_schema_object);

            // serialize
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            // create instance of matching schema object
            // The instance's schema is a new boolean schema reusing the one-of name "anonObject".
            // The value true corresponds to the boolean alternative.
            JsonInstanceObject _instance = new JsonInstanceObject(new JsonSchemaObject("anonObject", JSON_TYPE.BOOLEAN, string.Empty, false),
                true);

            // create instance of root
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object, new List<JsonInstanceObject>() { _instance });

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);

            // sanity test
            ExamplesUtility.SanityTest("Example 2_17", _json_schema_object, _json_instance_object);

            // As in the other instance examples, both strings exist before this check, and
            // display_output only decides whether they are printed.
            if (display_output)
            {
                // example description
                _example_description = "Demonstrates The following:";
                _example_description += Environment.NewLine;
                _example_description += "1: JSON Schema Constraints";

                // output
                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_17", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method demonstrates JSON Schema ONEOF constraints advanced
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void Example_2_18(bool display_output = true)
        {
            _schema_string = string.Empty;
            _instance_string = string.Empty;

            // create schema of types
            JsonSchemaObject _string_schema_object = new JsonSchemaObject("stringObject", JSON_TYPE.STRING, string.Empty, false);
            // Here the integer schema is built with false, unlike Example_2_17. The same string
            // and integer schema objects are passed to three parents below: the unnamed object,
            // the unnamed array and the one-of.
            JsonSchemaObject _int_schema_object = new JsonSchemaObject("integerObject", JSON_TYPE.INTEGER, null, null, null, string.Empty, false);
            JsonSchemaObject _bool_schema_object = new JsonSchemaObject("boolObject", JSON_TYPE.BOOLEAN, string.Empty, false);
            // The object and array alternatives both hold the string schema then the integer
            // schema. That gives five alternatives in all: string, integer, boolean, object and
            // array.
            JsonSchemaObject _object_schema_object = new JsonSchemaObject(string.Empty, JSON_TYPE.OBJECT, string.Empty, false);
            _object_schema_object.AddObject(_string_schema_object);
            _object_schema_object.AddObject(_int_schema_object);
            JsonSchemaObject _array_schema_object = new JsonSchemaObject(string.Empty, JSON_TYPE.ARRAY, string.Empty, false);
            _array_schema_object.AddObject(_string_schema_object);
            _array_schema_object.AddObject(_int_schema_object);

            // create oneof schema
            JsonSchemaObject _oneof_schema_object = new JsonSchemaObject("anonObject", JSON_CONSTRAINT_TYPE.ONEOF, string.Empty, true);
            _oneof_schema_object.AddObject(_string_schema_object);
            _oneof_schema_object.AddObject(_int_schema_object);
            _oneof_schema_object.AddObject(_bool_schema_object);
            _oneof_schema_object.AddObject(_object_schema_object);
            _oneof_schema_object.AddObject(_array_schema_object);

            // create root schema
            JsonSchemaObject _json_schema_object = new JsonSchemaObject(JSON_VERSION.V4, "ConstraintExamples", "OBJECT Constraint Advanced Demo", 
                "ExampleID-0218", true);
            _json_schema_object.AddObject(_oneof_schema_object);
            
            // serialize
            _schema_string = _json_schema_engine.Serialize(_json_schema_object);

            // create instance of matching schema object
            JsonInstanceObject _instance = new JsonInstanceObject(_string_schema_object, "String 50");
            JsonInstanceObject _instance2 = new JsonInstanceObject(_int_schema_object, 50);

            // The one-of instance holds two members, the string "String 50" and the integer 50,
            // built from the same schemas the object and array alternatives contain. Unlike
            // Example_2_17, this instance uses the one-of schema object itself rather than a new
            // schema that merely reuses the name anonObject.
            JsonInstanceObject _instance_object = new JsonInstanceObject(_oneof_schema_object, new List<JsonInstanceObject>() { _instance, _instance2 });

            // create instance of root
            JsonInstanceObject _json_instance_object = new JsonInstanceObject(_json_schema_object, new List<JsonInstanceObject>() { _instance_object });

            // serialize
            _instance_string = _json_instance_engine.Serialize(_json_instance_object);


            // This description is built outside the display branch, so sanity runs of this example
            // also overwrite _example_description.
            _example_description = "Demonstrates The following:";
            _example_description += Environment.NewLine;
            _example_description += "1: JSON Schema Constraint Advanced";

            // sanity test
            ExamplesUtility.SanityTest("Example 2_18", _json_schema_object, _json_instance_object);

            if (display_output)
            {
                // output

                Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 2_18", _example_description, _schema_string, _instance_string));
            }
        }


        ///--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method sanity tests the json engines against json examples part 2
        /// </summary>
        ///--------------------------------------------------------------------------------------------
        private void SanityTest()
        {
            // _result is set to true again before each example runs, so a failure on one index
            // does not carry into the report for the next.
            bool _result = true;

            // The bound _max_menu_items - 1 is 19 and the comparison is strict, so _index runs
            // from 1 to 18, exactly the example numbers. The value 19, this method's own menu
            // choice, is never reached, so SanityTest never calls itself.
            for (int _index = 1; _index < _max_menu_items - 1; _index++)
            {
                try
                {
                    _result = true;

                    // Each example runs with display_output false, so none of them prints its
                    // schema or instance through DisplayExampleData.
                    switch (_index)
                    {
                        case 1: Example_2_1(false); break;
                        case 2: Example_2_2(false); break;
                        case 3: Example_2_3(false); break;
                        // With false, Example_2_4 skips the engine replacement and the external
                        // registration, so in this pass it only builds and serializes its pointer
                        // schema.
                        case 4: Example_2_4(false); break;
                        case 5: Example_2_5(false); break;
                        case 6: Example_2_6(false); break;
                        case 7: Example_2_7(false); break;
                        case 8: Example_2_8(false); break;
                        case 9: Example_2_9(false); break;
                        case 10: Example_2_10(false); break;
                        case 11: Example_2_11(false); break;
                        case 12: Example_2_12(false); break;
                        case 13: Example_2_13(false); break;
                        case 14: Example_2_14(false); break;
                        case 15: Example_2_15(false); break;
                        case 16: Example_2_16(false); break;
                        case 17: Example_2_17(false); break;
                        case 18: Example_2_18(false); break;
                    }
                }
                catch
                {
                    // Any exception that escapes an example is caught here and marks that index as
                    // failed. The loop then continues with the next index, so one failing example
                    // does not stop the rest.
                    _result = false;
                }
                finally
                {
                    // The report sits in finally, so exactly one Passed or Failed line is printed
                    // for each index, whether the example returned normally or threw.
                    if (!_result)
                    {
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("Example_2_{0} Test Failed", _index);
                    }
                    else
                    {
                        Console.ForegroundColor = ConsoleColor.Green;
                        Console.WriteLine("Example_2_{0} Test Passed", _index);
                    }

                    // reset color
                    Console.ResetColor();
                }
            }
        }
    }
}
