/*
 * Runs an interactive console menu of JsonEngine demos: each example builds JSON schema objects
 * and matching instance objects, checks them with ExamplesUtility.SanityTest, serializes them and
 * prints the result. Examples 1_2 to 1_7 form a chain: each one calls the previous one with
 * display_output false to get the growing PersonInfo schema, adds one property, and appends a
 * matching instance to the list read from personInfoObject.MyInstanceObject.ObjectList. Examples
 * 1_10, 1_11 and 1_12 start from the finished 1_7 schema, while 1_8, 1_9, 1_13 and 1_14 build
 * their own schemas. Every example writes the shared string fields and the shared instance list,
 * so a nested call overwrites what its caller saw before it. SanityTest runs examples 1 to 14
 * silently and reports a failure only when one of them throws.
 */
namespace JsonExamples {
  using System;
  using System.Collections.Generic;
  using JsonEngine;

  public class JsonExamplesPart1 {
    /// <summary>
    /// The value 16 is the exit choice in the menu loop, the number printed for Exit, and the upper
    /// bound of the loop in SanityTest, so adding an example means raising it and adding cases to
    /// both switch statements and a line to DrawExample1Menu.
    /// </summary>
    private const int _max_menu_items = 16; // Make this one more than what is required. Index starts at 1;
    /// <summary>
    /// Both engines are created once in the constructor and reused by every example and by every
    /// nested call.
    /// </summary>
    private JsonSchemaEngine _json_schema_engine = null;
    private JsonInstanceEngine _json_instance_engine = null;
    /// <summary>
    /// These three strings are reset at the start of every example, so after a nested call returns
    /// they hold whatever the innermost example left, and each example assigns them again after its
    /// nested call.
    /// </summary>
    private string _schema_string = string.Empty;
    private string _instance_string = string.Empty;
    private string _example_description = string.Empty;
    /// <summary>
    /// Scratch list reused across examples: sometimes a fresh list, sometimes the list read from a
    /// schema's attached instance, so its contents depend on which example ran last.
    /// </summary>
    private List<JsonInstanceObject> _instance_object_list = null;

    public JsonExamplesPart1() {
      _json_schema_engine = new JsonSchemaEngine();
      _json_instance_engine = new JsonInstanceEngine();
    }

    /// <summary>
    /// Loops until the user types the exit number: clears the screen, draws the title and menu,
    /// reads one line, runs the chosen example, then waits for a key before redrawing.
    /// </summary>
    public void DoExample1Menu() {
      int choice = 0;
      bool status = false;

      // choice starts at 0, so the loop body always runs at least once, and it ends only after a
      // successful parse of exactly 16.
      while (choice != _max_menu_items) {
        Console.Clear();

        ExamplesUtility.DrawTitle("Examples Part 1");

        DrawExample1Menu(_max_menu_items);

        // When TryParse fails, choice is set to 0. The loop therefore keeps running and the "for
        // Menu" prompt is shown after the error message.
        status = Int32.TryParse(Console.ReadLine(), out choice);
        // Choices 1 to 14 run an example with display_output left at its default of true, so each
        // prints its own output; 15 runs the silent self-test.
        if (status == true) {
          switch (choice) {
          case 1: Example_1_1(); break;
          case 2: Example_1_2(); break;
          case 3: Example_1_3(); break;
          case 4: Example_1_4(); break;
          case 5: Example_1_5(); break;
          case 6: Example_1_6(); break;
          case 7: Example_1_7(); break;
          case 8: Example_1_8(); break;
          case 9: Example_1_9(); break;
          case 10: Example_1_10(); break;
          case 11: Example_1_11(); break;
          case 12: Example_1_12(); break;
          case 13: Example_1_13(); break;
          case 14: Example_1_14(); break;
          case 15: SanityTest(); break;
          default:
            // Reached for any parsed number outside 1 to 15, including 0 and negatives; 16 falls
            // here too but is not an error because it ends the loop.
            if (choice != _max_menu_items) {
              ExamplesUtility.ErrorMessage();
            }
            break;
          }
        } else {
          ExamplesUtility.ErrorMessage();
        }
        // The prompt depends only on choice: a bad parse (choice 0) or a negative number gets the
        // Menu prompt, 16 gets the Exit prompt, and a number above 16, such as 20, gets no prompt
        // although the error message was shown.
        if (choice < _max_menu_items) Console.WriteLine("Press the Enter/Return Key for Menu");
        else if (choice == _max_menu_items) Console.WriteLine("Press the Enter/Return Key to Exit");
        // ReadKey returns on any key, not only Enter; after choice 16 this is the last wait before
        // the loop condition ends the menu.
        Console.ReadKey();
      }
    }

    /// <summary>
    /// Prints fixed text for items 1 to 15 and uses max_items only for the Exit line and the
    /// prompt, so the printed exit number follows the constant while the other items must be edited
    /// by hand.
    /// </summary>
    private void DrawExample1Menu(int max_items) {
      Console.ForegroundColor = ConsoleColor.Gray;

      ExamplesUtility.DrawStarLine();

      Console.WriteLine("  1. Top Level Object Schema Demo (Example_1_1)");
      Console.WriteLine("  2. JSON String type Schema Demo (Example_1_2)");
      Console.WriteLine("  3. JSON Schema Enum List/ Default Value Demo (Example_1_3)");
      Console.WriteLine("  4. JSON Integer/Numberpe type Schema Demo (Example_1_4)");
      Console.WriteLine("  5. JSON Boolean type Schema Demo (Example_1_5)");
      Console.WriteLine("  6. JSON OBJECT type Schema Demo (Example_1_6)");
      Console.WriteLine("  7. JSON ARRAY type Schema Demo (Example_1_7)");
      Console.WriteLine("  8. JSON OBJECT type Enum List/ Default Value Demo (Example_1_8)");
      Console.WriteLine("  9. JSON ARRAY type Enum List/ Default Value Demo (Example_1_9)");
      Console.WriteLine(" 10. JSON NULL type Demo (Example_1_10)");
      Console.WriteLine(" 11. JSON Engine Serialize/Deserialize Demo (Example_1_11)");
      Console.WriteLine(" 12. JSON OBJECT Parameter Read Demo (Example_1_12)");
      Console.WriteLine(" 13. JSON Schema Character Escape Demo  (Example_1_13)");
      Console.WriteLine(" 14. Set Default Value Demo (Example_1_14)");
      Console.WriteLine(" 15. Sanity Test");
      Console.WriteLine(" {0}. Exit Example Part 1", max_items);

      ExamplesUtility.DrawStarLine();
      Console.WriteLine("Make your choice: type 1, 2,... or {0} for exit", max_items);
      ExamplesUtility.DrawStarLine();

      Console.ResetColor();
    }
    /// <summary>
    /// Builds the top-level PersonInfo schema using the version, name, title and id constructor. It
    /// returns that schema only when display_output is false and returns null after printing, so
    /// callers in the chain must pass false to get an object back.
    /// </summary>
    private JsonSchemaObject Example_1_1(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      JsonSchemaObject personInfoObject = new JsonSchemaObject(JSON_VERSION.V4, "PersonInfo",
                              "Prospective Employee Detail Form", "FormID-001");
      ExamplesUtility.SanityTest("Example 1_1", personInfoObject, null);
      // Returns before serialization, so silent runs of this stage do no serializing.
      if (display_output == false) return (personInfoObject);

      _schema_string = _json_schema_engine.Serialize(personInfoObject);

      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_1",
                        "Example to demonstrate Top-Level JSON schema structure",
                        _schema_string));
      return (null);
    }
    /// <summary>
    /// Adds two string properties to the schema from Example_1_1 and creates the first PersonInfo
    /// instance, which every later stage in the chain extends.
    /// </summary>
    private JsonSchemaObject Example_1_2(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      // The nested call clears the shared strings again, which is why this method's own
      // serialization happens afterwards.
      JsonSchemaObject personInfoObject = Example_1_1(false);

      // firstName and lastName are built with the same constructor shape, the numbers 2 and 100
      // and an empty string followed by a description; the instance values below, "Donkey" and
      // "Hotey", are each 5 characters long.
      JsonSchemaObject firstNameObject = new JsonSchemaObject("firstName", 2, 100,
                          string.Empty, "First Name of Applicant");
      JsonSchemaObject lastNameObject = new JsonSchemaObject("lastName", 2, 100,
                          string.Empty, "Last Name of Applicant");
      personInfoObject.AddObject(firstNameObject);
      personInfoObject.AddObject(lastNameObject);

      JsonInstanceObject firstNameInstance = new JsonInstanceObject(firstNameObject, "Donkey");
      JsonInstanceObject lastNameInstance = new JsonInstanceObject(lastNameObject, "Hotey");

      // A new list is created here because this is the first stage; later stages start from the
      // list attached to the schema instead.
      _instance_object_list = new List<JsonInstanceObject>();
      _instance_object_list.Add(firstNameInstance);
      _instance_object_list.Add(lastNameInstance);
      JsonInstanceObject personInfoInstance = new JsonInstanceObject(personInfoObject,
                                                    _instance_object_list);
      // Later examples read personInfoObject.MyInstanceObject.ObjectList and extend it. That works
      // only because the instance is attached to the schema here; removing this call would break
      // Examples 1_3 onward.
      personInfoObject.SetMyInstanceObject(personInfoInstance);

      ExamplesUtility.SanityTest("Example 1_2", personInfoObject, personInfoInstance);
      if (display_output == false) return (personInfoObject);

      _schema_string = _json_schema_engine.Serialize(personInfoObject);
      _instance_string = _json_instance_engine.Serialize(personInfoInstance);

      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description += "1: How JsonEngine implements the JSON String Type";
      _example_description += Environment.NewLine;
      _example_description += "2: How to Add JSON objects to a JSON Object Type";
      _example_description += Environment.NewLine;
      _example_description += "3: How to create a JSON instance of a JSON schema";
      _example_description += Environment.NewLine;

      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_2",
                        _example_description,
                        _schema_string, _instance_string));
      return (null);
    }
    /// <summary>
    /// Adds a "gender" string property with a five-value enum list, and appends a gender instance
    /// to the list taken from the schema's attached instance.
    /// </summary>
    private JsonSchemaObject Example_1_3(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      JsonSchemaObject personInfoObject = Example_1_2(false);

      JsonSchemaObject genderObject = new JsonSchemaObject("gender", null, null,
                          string.Empty, "Gender of Applicant");

      List<string> enumValues = new List<string>();
      enumValues.Add("male");
      enumValues.Add("female");
      enumValues.Add("transgender");
      enumValues.Add("intersex");
      enumValues.Add("other");

      // The five values are given as strings in the order male, female, transgender, intersex,
      // other, together with the integer 1.
      genderObject.AddEnumList(enumValues, 1);
      personInfoObject.AddObject(genderObject);

      // "other" is one of the five enum values added above.
      JsonInstanceObject genderInstance = new JsonInstanceObject(genderObject, "other");
      // Reads the list that Example_1_2 built for the attached instance, then appends to it, so
      // the new PersonInfo instance below holds firstName, lastName and gender.
      _instance_object_list = personInfoObject.MyInstanceObject.ObjectList;
      _instance_object_list.Add(genderInstance);

      JsonInstanceObject personInfoInstance = new JsonInstanceObject(personInfoObject,
                                                    _instance_object_list);

      ExamplesUtility.SanityTest("Example 1_3", personInfoObject, personInfoInstance);
      if (display_output == false) return (personInfoObject);

      _schema_string = _json_schema_engine.Serialize(personInfoObject);
      _instance_string = _json_instance_engine.Serialize(personInfoInstance);

      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description +=
        "1: The ‘enum’ and default value attribute is used in the JSON String type";

      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_3",
                        _example_description,
                        _schema_string, _instance_string));

      return (null);
    }
    /// <summary>
    /// Adds an "age" integer property using the constructor that takes a JSON type, two numbers,
    /// null and a description, and appends a matching instance.
    /// </summary>
    private JsonSchemaObject Example_1_4(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      JsonSchemaObject personInfoObject = Example_1_3(false);

      JsonSchemaObject ageObject = new JsonSchemaObject("age", JSON_TYPE.INTEGER, 18.0, 55.0,
                          null, "The Age of the Applicant ");
      personInfoObject.AddObject(ageObject);

      // The instance value 28 lies between the 18.0 and 55.0 passed to the age schema constructor.
      JsonInstanceObject ageInstance = new JsonInstanceObject(ageObject, 28);
      _instance_object_list = personInfoObject.MyInstanceObject.ObjectList;
      _instance_object_list.Add(ageInstance);

      JsonInstanceObject personInfoInstance = new JsonInstanceObject(personInfoObject,
                                                    _instance_object_list);

      ExamplesUtility.SanityTest("Example 1_4", personInfoObject, personInfoInstance);
      if (display_output == false) return (personInfoObject); 

      _schema_string = _json_schema_engine.Serialize(personInfoObject);
      _instance_string = _json_instance_engine.Serialize(personInfoInstance);

      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description +=
        "1: The implementation of the JSON Integer and Number Types";

      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_4",
                        _example_description,
                        _schema_string, _instance_string));
      return (null);
    }
    /// <summary>
    /// Adds a boolean property named "training?" with a true/false enum list, and appends an
    /// instance whose value is false.
    /// </summary>
    private JsonSchemaObject Example_1_5(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      JsonSchemaObject personInfoObject = Example_1_4(false);

      string trainingDescription = "Does the applicant require training?";
      // The question mark is part of the property name as given and is passed to the engine
      // unchanged.
      JsonSchemaObject trainingObject = new JsonSchemaObject("training?",
                          JSON_TYPE.BOOLEAN, trainingDescription);

      List<bool?> enumValues = new List<bool?>();
      enumValues.Add(true);
      enumValues.Add(false);
      // The enum values are nullable booleans, and the integer passed here is -1, where
      // Example_1_3 passed 1.
      trainingObject.AddEnumList(enumValues, -1);
      personInfoObject.AddObject(trainingObject);

      JsonInstanceObject trainingInstance = new JsonInstanceObject(trainingObject, false);
      _instance_object_list = personInfoObject.MyInstanceObject.ObjectList;
      _instance_object_list.Add(trainingInstance);

      JsonInstanceObject personInfoInstance = new JsonInstanceObject(personInfoObject,
                                                    _instance_object_list);

      ExamplesUtility.SanityTest("Example 1_5", personInfoObject, personInfoInstance);
      if (display_output == false) return (personInfoObject);

      _schema_string = _json_schema_engine.Serialize(personInfoObject);
      _instance_string = _json_instance_engine.Serialize(personInfoInstance);

      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description +=
        "1: The implementation of the JSON Boolean Types";

      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_5",
                        _example_description,
                        _schema_string, _instance_string));
      return (null);
    }
    /// <summary>
    /// Adds a nested "address" OBJECT with four child properties, and builds a child instance for
    /// address before appending it to the PersonInfo instance list.
    /// </summary>
    private JsonSchemaObject Example_1_6(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      JsonSchemaObject personInfoObject = Example_1_5(false);

      // address is itself a JSON OBJECT schema, so its children are added to it and not to
      // personInfoObject; only addressObject is added to the top level.
      JsonSchemaObject addressObject = new JsonSchemaObject("address",
                          JSON_TYPE.OBJECT, "The address of the applicant");

      JsonSchemaObject houseNumberObject = new JsonSchemaObject("houseNumber",
                          JSON_TYPE.INTEGER, string.Empty);

      JsonSchemaObject streetObject = new JsonSchemaObject("street",
                          JSON_TYPE.STRING);

      JsonSchemaObject cityObject = new JsonSchemaObject("city",
                          JSON_TYPE.STRING);

      JsonSchemaObject stateObject = new JsonSchemaObject("state",
                          JSON_TYPE.STRING);

      addressObject.AddObject(houseNumberObject);
      addressObject.AddObject(streetObject);
      addressObject.AddObject(cityObject);
      addressObject.AddObject(stateObject);

      personInfoObject.AddObject(addressObject);

      JsonInstanceObject houseNumberInstance = new JsonInstanceObject(houseNumberObject, 345);
      JsonInstanceObject streetInstance = new JsonInstanceObject(streetObject, "North-West");
      JsonInstanceObject cityInstance = new JsonInstanceObject(cityObject, "New York");
      JsonInstanceObject stateInstance = new JsonInstanceObject(stateObject, "New York");

      // The address children get their own fresh list, because they belong inside addressInstance
      // and not beside the top-level properties.
      _instance_object_list = new List<JsonInstanceObject>();
      _instance_object_list.Add(houseNumberInstance);
      _instance_object_list.Add(streetInstance);
      _instance_object_list.Add(cityInstance);
      _instance_object_list.Add(stateInstance);

      JsonInstanceObject addressInstance = new JsonInstanceObject(addressObject,
                                                    _instance_object_list);

      _instance_object_list.Clear();

      // Switches back to the top-level list from the attached instance, so only addressInstance is
      // appended at this level.
      _instance_object_list = personInfoObject.MyInstanceObject.ObjectList;
      _instance_object_list.Add(addressInstance);

      JsonInstanceObject personInfoInstance = new JsonInstanceObject(personInfoObject,
                                                    _instance_object_list);

      ExamplesUtility.SanityTest("Example 1_6", personInfoObject, personInfoInstance);
      if (display_output == false) return (personInfoObject);

      _schema_string = _json_schema_engine.Serialize(personInfoObject);
      _instance_string = _json_instance_engine.Serialize(personInfoInstance);

      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description +=
        "1: The implementation of the JSON OBJECT Types";

      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_6",
                        _example_description,
                        _schema_string, _instance_string));
      return (null);
    }
    /// <summary>
    /// Adds a "phoneNumber" ARRAY whose items are an unnamed OBJECT with "numberType" and "number"
    /// properties, then builds two telephone item instances and one array instance holding both.
    /// </summary>
    private JsonSchemaObject Example_1_7(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      JsonSchemaObject personInfoObject = Example_1_6(false);

      JsonSchemaObject modelObject = new JsonSchemaObject("numberType",
                          JSON_TYPE.STRING);

      // Read as a regular expression, "0\\d{10}" matches a 0 followed by ten digits; both sample
      // numbers below, "07843487433" and "06890487422", have that eleven-character shape.
      JsonSchemaObject numberObject = new JsonSchemaObject("number",
                          null, null, "0\\d{10}");

      // The item object has an empty name because it describes each element of the array and not a
      // named property.
      JsonSchemaObject telephoneObject = new JsonSchemaObject("",
                          JSON_TYPE.OBJECT);

      telephoneObject.AddObject(modelObject);
      telephoneObject.AddObject(numberObject);

      // The array is built with the numbers 1 and 3, and the array instance below holds two
      // telephone items.
      JsonSchemaObject phoneNumbersArray = new JsonSchemaObject("phoneNumber",
                      1, 3, true, false, "Phone Numbers of Applicant");
      phoneNumbersArray.AddObject(telephoneObject);

      personInfoObject.AddObject(phoneNumbersArray);

      // The same two item schemas are reused for both telephone entries, and only the values
      // differ: Home and Work.
      JsonInstanceObject modelInstance = new JsonInstanceObject(modelObject, "Home");
      JsonInstanceObject numberInstance = new JsonInstanceObject(numberObject, "07843487433");

      _instance_object_list = new List<JsonInstanceObject>();
      _instance_object_list.Add(modelInstance);
      _instance_object_list.Add(numberInstance);
      JsonInstanceObject telephoneInstance1 = new JsonInstanceObject(telephoneObject,
                                                    _instance_object_list);

      _instance_object_list.Clear();
      modelInstance = new JsonInstanceObject(modelObject, "Work");
      numberInstance = new JsonInstanceObject(numberObject, "06890487422");
      _instance_object_list = new List<JsonInstanceObject>();
      _instance_object_list.Add(modelInstance);
      _instance_object_list.Add(numberInstance);
      JsonInstanceObject telephoneInstance2 = new JsonInstanceObject(telephoneObject,
                                                    _instance_object_list);

      _instance_object_list.Clear();
      _instance_object_list.Add(telephoneInstance1);
      _instance_object_list.Add(telephoneInstance2);
      // The array instance is given the list that holds the two telephone instances, and the array
      // instance is then appended at the top level as a single property.
      JsonInstanceObject phoneNumberArrayInstance1 = new JsonInstanceObject(phoneNumbersArray,
                                                    _instance_object_list);

      _instance_object_list = personInfoObject.MyInstanceObject.ObjectList;
      _instance_object_list.Add(phoneNumberArrayInstance1);

      JsonInstanceObject personInfoInstance = new JsonInstanceObject(personInfoObject,
                                                    _instance_object_list);

      ExamplesUtility.SanityTest("Example 1_7", personInfoObject, personInfoInstance);
      if (display_output == false) return (personInfoObject);

      _schema_string = _json_schema_engine.Serialize(personInfoObject);
      _instance_string = _json_instance_engine.Serialize(personInfoInstance);

      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description +=
        "1: The implementation of the JSON Array Types";

      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_7",
                        _example_description,
                        _schema_string, _instance_string));
      return (null);
    }
    /// <summary>
    /// Standalone demo of enum and default value on an OBJECT type: builds a two-property object
    /// schema, gives it four object instances as its enum list, round-trips the schema through the
    /// engine, then round-trips one instance. It returns null in both modes.
    /// </summary>
    private JsonSchemaObject Example_1_8(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      List<JsonInstanceObject> jsonObjectList = new List<JsonInstanceObject>();
      List<JsonInstanceObject> jsonInstanceList = new List<JsonInstanceObject>();

      // The schema has an empty name because it is the whole demo object and not a property of a
      // larger object.
      JsonSchemaObject jsonObject = new JsonSchemaObject(string.Empty,
                                                        JSON_TYPE.OBJECT);
      JsonSchemaObject objectString = new JsonSchemaObject("objectString",
                                                        JSON_TYPE.STRING);
      JsonSchemaObject objectDouble = new JsonSchemaObject("objectDouble",
                                                        JSON_TYPE.INTEGER, null, null, null);

      jsonObject.AddObject(objectString);
      jsonObject.AddObject(objectDouble);

      long num;
      //
      // Set up the default Value of JSON OBJECT Demo object. Assign default value
      // to pass it through JSON engine so when compared here, if Deserialize failed
      // this test will failed too.
      //
      for (int i = 0; i < 4; i++) {
        // Each pass makes a fresh inner list, so the four enum entries are ("Number-1", 1),
        // ("Number-2", 2), ("Number-3", 3) and ("Number-4", 4); num is a long, so the objectDouble
        // values in these entries are passed as longs.
        jsonInstanceList = new List<JsonInstanceObject>();
        jsonInstanceList.Add(new JsonInstanceObject(objectString, "Number-"+(i+1).ToString()));
        
        num=i+1;

        jsonInstanceList.Add(new JsonInstanceObject(objectDouble, num));
        jsonObjectList.Add(new JsonInstanceObject(jsonObject, jsonInstanceList));
      }

      //
      // Set up the enum List Demo Object
      //
      jsonObject.AddEnumList(jsonObjectList, 2);
      
      //
      // Use JSON ENGINE to Serialize and Deserialize the instance. This will enable
      // the defaultValue instance to be tested properly
      //
      _schema_string = _json_schema_engine.Serialize(jsonObject);
      jsonObject = _json_schema_engine.Deserialize(_schema_string);
      _schema_string = _json_schema_engine.Serialize(jsonObject);

      // From this point jsonObject refers to the schema rebuilt from _schema_string; the two lists
      // cleared here are the enum list and the last loop list that were handed to the schema built
      // earlier.
      jsonObjectList.Clear();
      jsonInstanceList.Clear();
      // The instance ("Number-2", 2) has the same values as the second enum entry built when i was
      // 1; its child schemas are the objectString and objectDouble objects created at the top of
      // the method.
      jsonInstanceList.Add(new JsonInstanceObject(objectString, "Number-" + (2).ToString()));
      jsonInstanceList.Add(new JsonInstanceObject(objectDouble, 2));
      JsonInstanceObject jsonObjectInstance = new JsonInstanceObject(jsonObject,
                                                  jsonInstanceList);

      _instance_string = _json_instance_engine.Serialize(jsonObjectInstance);
      // Deserializing against the instance's own schema and serializing again means the printed
      // instance string is the one produced after the round trip.
      jsonObjectInstance = _json_instance_engine.Deserialize(jsonObjectInstance.MySchemaObject, _instance_string);

      _instance_string = _json_instance_engine.Serialize(jsonObjectInstance);


      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description += "1: The ‘enum’ and default value attribute is used in the JSON OBJECT type";

      // SanityTest is given the round-tripped schema and instance, so a failure in either
      // Deserialize call shows up here or as an exception in the silent self-test.
      ExamplesUtility.SanityTest("Example 1_8", jsonObject, jsonObjectInstance);
      if (display_output == false) return (null);

      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_8",
                        _example_description, _schema_string, _instance_string));
      return (null);
    }
    /// <summary>
    /// Standalone demo of enum and default value on an ARRAY type: an unnamed array of integers
    /// gets three array instances as its enum list, the schema is round-tripped, and one array
    /// instance is round-tripped against it. It returns null in both modes.
    /// </summary>
    private JsonSchemaObject Example_1_9(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      // The array is built with null for both numbers and the flags true and false.
      JsonSchemaObject jsonArray = new JsonSchemaObject(string.Empty, null, null, true, false);

      JsonSchemaObject jsonObject = new JsonSchemaObject("objectInteger",
                                                        JSON_TYPE.INTEGER, null, null, null,
                                                        string.Empty, false);

      jsonArray.AddObject(jsonObject);

      List<JsonInstanceObject> jsonInstanceList = null;
      List<JsonInstanceObject> jsonObjectList = new List<JsonInstanceObject>();
      //
      // Set up the default Value of JSON ARRAY Demo object. Assign default value
      // to pass it through JSON engine so when compared here, if Deserialize failed
      // this test will failed too.
      //
      for (int a = 0; a < 3; a++) {
        jsonInstanceList = new List<JsonInstanceObject>();
        for (int i = 0; i < 10; i++) {
          // Each enum array holds ten consecutive integers starting at a: a=0 gives 0 to 9, a=1
          // gives 1 to 10, a=2 gives 2 to 11.
          jsonInstanceList.Add(new JsonInstanceObject(jsonObject, (i+a)));
        }
        jsonObjectList.Add(new JsonInstanceObject(jsonArray, jsonInstanceList));
      }


      //
      // Set up the enum List Demo Object
      //
      jsonArray.AddEnumList(jsonObjectList, 0);

      //
      // Use JSON ENGINE to Serialize and Deserialize the jsonArray and jsonArrayInstance.
      // This will enable default value instance to be tested properly
      //
      _schema_string = _json_schema_engine.Serialize(jsonArray);
      jsonArray = _json_schema_engine.Deserialize(_schema_string);
      _schema_string = _json_schema_engine.Serialize(jsonArray);

      // jsonInstanceList still refers to the list from the last pass (a=2), which was handed to
      // the third enum entry of the earlier schema; jsonArray now refers to the deserialized
      // schema.
      jsonInstanceList.Clear();
      // The loop from 2 to 11 gives the same ten values as the third enum entry, 2 to 11.
      for (int i = 2; i < 12; i++) {
        jsonInstanceList.Add(new JsonInstanceObject(jsonObject, i));
      }
      // The element schema used for these items is the jsonObject built at the top of the method,
      // not one taken from the deserialized array.
      JsonInstanceObject jsonArrayInstance = new JsonInstanceObject(jsonArray, jsonInstanceList);

      _instance_string = _json_instance_engine.Serialize(jsonArrayInstance);
      jsonArrayInstance = _json_instance_engine.Deserialize(jsonArrayInstance.MySchemaObject, _instance_string);
      _instance_string = _json_instance_engine.Serialize(jsonArrayInstance);

      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description += "1: The ‘enum’ and default value attribute is used in the JSON ARRAY type";

      // Receives the round-tripped array schema and array instance, as in Example_1_8.
      ExamplesUtility.SanityTest("Example 1_9", jsonArray, jsonArrayInstance);
      if (display_output == false) return (null);

      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_9",
                        _example_description, _schema_string, _instance_string));
      return (null);
    }
    /// <summary>
    /// Adds a NULL-typed "spouse" property to the Example_1_7 schema and appends an instance built
    /// with no value.
    /// </summary>
    private void Example_1_10(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      JsonSchemaObject personInfoObject = Example_1_7(false);

      JsonSchemaObject spouseObject =
        new JsonSchemaObject("spouse", JSON_TYPE.NULL, "To be used in the future");

      personInfoObject.AddObject(spouseObject);

      // This instance is created with only its schema and no value argument.
      JsonInstanceObject spouseInstance = new JsonInstanceObject(spouseObject);
      _instance_object_list = personInfoObject.MyInstanceObject.ObjectList;
      _instance_object_list.Add(spouseInstance);

      JsonInstanceObject personInfoInstance = new JsonInstanceObject(personInfoObject,
                                                    _instance_object_list);

      // Unlike the chained examples, this one serializes before the display check, so the silent
      // self-test also exercises serialization of the full schema and instance.
      ExamplesUtility.SanityTest("Example 1_10", personInfoObject, personInfoInstance);

      _schema_string = _json_schema_engine.Serialize(personInfoObject);
      _instance_string = _json_instance_engine.Serialize(personInfoInstance);

      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description +=
        "1: The implementation of the JSON Null Type";
      // Only the printing is skipped when display_output is false; the schema and instance strings
      // are already filled.
      if (display_output == false) return;
      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_10",
                        _example_description,
                        _schema_string, _instance_string));
    }
    /// <summary>
    /// Builds the Example_1_7 schema and instance, serializes both, deserializes both, and prints
    /// whether each round-tripped object equals the one it started from.
    /// </summary>
    private void Example_1_11(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      JsonSchemaObject personInfoObject = Example_1_7(false);

      // The instance is built from the list held by the schema's attached instance, so it holds
      // the properties added in examples 1_2 to 1_7.
      JsonInstanceObject personInfoInstance = new JsonInstanceObject(personInfoObject,
                                        personInfoObject.MyInstanceObject.ObjectList);
      ExamplesUtility.SanityTest("Example_1_11", personInfoObject, personInfoInstance);

      _schema_string = _json_schema_engine.Serialize(personInfoObject);
      _instance_string = _json_instance_engine.Serialize(personInfoInstance);

      // The schema is rebuilt from the string so that Equals below compares the original schema
      // with its round-tripped copy.
      JsonSchemaObject deserializedObject =  _json_schema_engine.Deserialize(_schema_string);
      // The instance is deserialized against the original personInfoObject, not against the
      // rebuilt deserializedObject.
      JsonInstanceObject deserializedInstance = _json_instance_engine.Deserialize(personInfoObject, _instance_string);
      // Both Deserialize calls have already run, so a silent run still fails in SanityTest if
      // either of them throws.
      if (display_output == false) return;


      Console.WriteLine();
      Console.WriteLine();
      // Prints True or False from the schema object's own Equals against the deserialized copy.
      Console.WriteLine("Is Serialized and Deserialized Schema Objects Equal? {0}", personInfoObject.Equals(deserializedObject));
      Console.WriteLine();
      Console.WriteLine("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^");
      Console.WriteLine();

      // Here Equals is called on the deserialized instance, with the original as the argument, the
      // reverse of the schema comparison above.
      Console.WriteLine("Is Serialized and Deserialized Instance Objects Equal? {0}", deserializedInstance.Equals(personInfoInstance));
      Console.WriteLine();
      Console.WriteLine();
    }
    /// <summary>
    /// Shows how to read properties back by name: it looks up "gender" in the Example_1_7 schema
    /// and in the attached instance, then prints selected fields of each.
    /// </summary>
    private void Example_1_12(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      JsonSchemaObject personInfoObject = Example_1_7(false);
      JsonInstanceObject instObject = personInfoObject.MyInstanceObject;
      // FindSchemaObjectByName is called with the name and the PersonInfo schema, and the result
      // is checked for null before anything is printed from it.
      JsonSchemaObject genderSchemaObject = JsonSchemaObject.FindSchemaObjectByName("gender", personInfoObject);

      // In silent mode both lookups above and below are skipped except the schema lookup, because
      // the instance lookup comes after this return.
      if (display_output == false) return;

      // The default value and enum items printed here are the ones set by AddEnumList in
      // Example_1_3.
      if (genderSchemaObject != null) {
        Console.WriteLine("Object Name: {0}", genderSchemaObject.ObjectName);
        Console.WriteLine("JSON Type: {0}", genderSchemaObject.ObjectType);
        Console.WriteLine("Minimum Length: {0}",genderSchemaObject.MinimumLength);
        Console.WriteLine("Maximum Length: {0}", genderSchemaObject.MaximumLength);
        Console.WriteLine("Required?: {0}", genderSchemaObject.IsRequired);
        Console.WriteLine("Default Value: {0}", genderSchemaObject.DefaultInstanceObject.ObjectStringValue);
        Console.WriteLine("---------------------enum items---------------------------");
        foreach (JsonInstanceObject item in genderSchemaObject.EnumInstanceObject.ObjectList)
          Console.WriteLine("\t\t {0}", item.ObjectStringValue);
      }
      Console.WriteLine("---------------------------------------------------------------------------");
      Console.WriteLine("");
      // The instance lookup runs outside the schema null check, so it is attempted even when the
      // schema lookup returned null, and it has its own null check.
      JsonInstanceObject genderInstanceObject = JsonInstanceObject.FindInstanceObjectByName("gender", instObject);
      if (genderInstanceObject != null) {
        Console.WriteLine("Object Name: {0}", genderInstanceObject.ObjectName);
        Console.WriteLine("JSON Type: {0}", genderInstanceObject.ObjectType);
        Console.WriteLine("Object Value: {0}", genderInstanceObject.ObjectStringValue);
      }
    }
    /// <summary>
    /// Builds a small top-level schema whose property name and description contain brackets and
    /// braces, serializes it, then builds and serializes an instance whose string value contains
    /// punctuation, and prints both.
    /// </summary>
    private void Example_1_13(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;

      JsonSchemaObject escapeObjectProperties = new JsonSchemaObject(JSON_VERSION.V4, 
        "xterEscapeExamples", "Character escape Demo", "ExampleID-0112");

      // The property name "Quote[name]" and the description "{Testing Xter Escape}" carry the
      // characters this demo passes through the engine.
      JsonSchemaObject myObject = 
        new JsonSchemaObject("Quote[name]", JSON_TYPE.STRING,
        "{Testing Xter Escape}", false);

      escapeObjectProperties.AddObject(myObject);

      // The schema is serialized before the instance exists, which works because the schema string
      // depends only on the schema objects.
      _schema_string = _json_schema_engine.Serialize(escapeObjectProperties);
      
      JsonInstanceObject myBookInstance = 
       new JsonInstanceObject(myObject,
        "C is quirky, flawed, and an enormous success.---- Dennis M. Ritchie");

      // The single property instance is wrapped in a one-element list to form the top-level
      // instance.
      JsonInstanceObject escapeObject = new JsonInstanceObject(escapeObjectProperties,
        new List<JsonInstanceObject>() { myBookInstance});

      _instance_string = _json_instance_engine.Serialize(escapeObject);

      // Both serializations have already run, so a silent run still exercises the engine on these
      // strings.
      ExamplesUtility.SanityTest("Example 1_13", escapeObjectProperties, escapeObject);
      if (display_output == false) return;

      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description +=
        "1: Character Escaping";

      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_13",
                        _example_description,
                        _schema_string, _instance_string));

    }
    /// <summary>
    /// Builds a top-level schema with one property of each JSON type and gives each one a default
    /// value through SetDefaultValue, then serializes and prints only the schema.
    /// </summary>
    private void Example_1_14(bool display_output = true) {
      _schema_string = string.Empty;
      _instance_string = string.Empty;
      JsonSchemaObject defaultValueExample = 
        new JsonSchemaObject(JSON_VERSION.V4, 
        "defaultValueExamples", 
        "Set Default value Demo", 
        "ExampleID-0114");

      // Each property is built with its name, type, an empty string and false, so only the
      // SetDefaultValue call differs between them.
      JsonSchemaObject jsonString = new JsonSchemaObject("jsonString", JSON_TYPE.STRING, string.Empty, false);
      jsonString.SetDefaultValue("string default value");
      defaultValueExample.AddObject(jsonString);

      JsonSchemaObject jsonInteger = new JsonSchemaObject("jsonInteger", JSON_TYPE.INTEGER, string.Empty, false);
      jsonInteger.SetDefaultValue(1);
      defaultValueExample.AddObject(jsonInteger);

      JsonSchemaObject jsonNumber = new JsonSchemaObject("jsonNumber", JSON_TYPE.NUMBER, string.Empty, false);
      jsonNumber.SetDefaultValue(2.8);
      defaultValueExample.AddObject(jsonNumber);

      JsonSchemaObject jsonBoolean = new JsonSchemaObject("jsonBoolean", JSON_TYPE.BOOLEAN, string.Empty, false);
      jsonBoolean.SetDefaultValue(false);
      defaultValueExample.AddObject(jsonBoolean);

      JsonSchemaObject jsonNull = new JsonSchemaObject("jsonNull", JSON_TYPE.NULL, string.Empty, false);
      // The NULL property receives null as its default, matching its type.
      jsonNull.SetDefaultValue(null);
      defaultValueExample.AddObject(jsonNull);

      JsonSchemaObject jsonObject = new JsonSchemaObject("jsonObject", JSON_TYPE.OBJECT, string.Empty, false);
      JsonSchemaObject objectString = new JsonSchemaObject("objectString",JSON_TYPE.STRING, string.Empty, false);
      JsonSchemaObject objectDouble = new JsonSchemaObject("objectDouble", JSON_TYPE.INTEGER, null, null, null, string.Empty, false);
      jsonObject.AddObject(objectString);
      jsonObject.AddObject(objectDouble);
      // The OBJECT default is a full instance of jsonObject with the values ("Number-1", 1), built
      // from the object's two child schemas.
      _instance_object_list = new List<JsonInstanceObject>();
      _instance_object_list.Add(new JsonInstanceObject(objectString, "Number-" + (1).ToString()));

      _instance_object_list.Add(new JsonInstanceObject(objectDouble, 1));
      JsonInstanceObject jsonObjectInstance1 = new JsonInstanceObject(jsonObject,
                                                  _instance_object_list);
      jsonObject.SetDefaultValue(jsonObjectInstance1);
      defaultValueExample.AddObject(jsonObject);

      JsonSchemaObject jsonArray = new JsonSchemaObject("jsonArray", JSON_TYPE.ARRAY, string.Empty, false);
      JsonSchemaObject arrayNumber = new JsonSchemaObject("arrayNumber", JSON_TYPE.NUMBER, string.Empty, false);
      jsonArray.AddObject(arrayNumber);
      _instance_object_list = new List<JsonInstanceObject>();
      // The array default holds ten items with values 1 to 10 (i+1 for i from 0 to 9), each built
      // against the NUMBER item schema.
      for (int i = 0; i < 10; i++)
        _instance_object_list.Add(new JsonInstanceObject(arrayNumber, i+1));
      JsonInstanceObject jsonArrayInstance1 = new JsonInstanceObject(jsonArray,
                                                  _instance_object_list);
      jsonArray.SetDefaultValue(jsonArrayInstance1);
      defaultValueExample.AddObject(jsonArray);

      // No instance is serialized in this example, so _instance_string stays the empty string set
      // at the start of the method.
      _schema_string = _json_schema_engine.Serialize(defaultValueExample);

      ExamplesUtility.SanityTest("Example 1_14", defaultValueExample, null);
      if (display_output == false) return;

      _example_description = "Demonstrates The following:";
      _example_description += Environment.NewLine;
      _example_description +=
        "1: The use of the SetDefaultValue routine";
      // The empty instance string is passed on to DisplayExampleData together with the schema
      // string.
      Console.WriteLine(ExamplesUtility.DisplayExampleData("Example 1_14",
                        _example_description,
                        _schema_string, _instance_string));

    }
    /// <summary>
    /// Runs examples 1 to 14 with display_output false and prints a green pass or red fail line for
    /// each. A case passes unless the example throws, so the chained examples also rerun every
    /// earlier stage and its ExamplesUtility.SanityTest call.
    /// </summary>
    private void SanityTest() {
      bool pass = true;


      // The bound _max_menu_items - 1 is the self-test's own item, so the loop covers examples 1 to
      // 14. A new example needs a new case here as well.
      for (int i = 1; i < _max_menu_items - 1; i++) {
        // The switch has no default case, because the loop bounds keep i between 1 and 14.
        try {
          // pass is reset before each example, so one failure does not mark the following examples
          // as failed.
          pass = true;
          switch (i) {
          case 1: Example_1_1(false); break;
          case 2: Example_1_2(false); break;
          case 3: Example_1_3(false); break;
          case 4: Example_1_4(false); break;
          case 5: Example_1_5(false); break;
          case 6: Example_1_6(false); break;
          case 7: Example_1_7(false); break;
          case 8: Example_1_8(false); break;
          case 9: Example_1_9(false); break;
          case 10: Example_1_10(false); break;
          case 11: Example_1_11(false); break;
          case 12: Example_1_12(false); break;
          case 13: Example_1_13(false); break;
          case 14: Example_1_14(false); break;
          }
        } catch {
          pass = false;
        }
        // The color is set before each result line and reset after it, so the menu drawn next
        // starts from the console's default colors.
        if (pass == false) {
          Console.ForegroundColor = ConsoleColor.Red;
          Console.WriteLine("Example_1_{0} Test Failed", i);
        } else {
          Console.ForegroundColor = ConsoleColor.Green;
          Console.WriteLine("Example_1_{0} Test Passed", i);
        }
        Console.ResetColor();
      }
    }
  }
}
