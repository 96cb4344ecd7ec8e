/*
 * Turns a parsed JSON instance (an AttributeObject tree) into a typed JsonInstanceObject tree,
 * with a JsonSchemaObject tree deciding each node's type. ConvertToObjects recurses through arrays
 * and objects. For array items or object properties that the schema does not name, it uses
 * additionalItems or additionalProperties schemas, or builds a schema from types guessed from the
 * raw values. Nodes marked not, allOf, anyOf or oneOf go to DoConstriant, which tries each
 * subschema through IsValidJsonSchema; that method calls ConvertToObjects on a renamed copy and
 * turns any exception into a non-match. The remaining helpers classify $ref strings, detect the
 * schema version and apply or undo two escaping schemes for token characters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using JsonEngine;

namespace JsonUtilities
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly. It holds only constants and
    /// static methods and keeps no state between calls.
    /// </summary>
    class JsonUtility
    {
        // Constants
        public const char TOKEN_OPEN = '{';
        public const char TOKEN_CLOSE = '}';
        public const char TOKEN_SEPERATOR = ':';
        public const char TOKEN_COMMA = ',';
        public const char TOKEN_ENUM_OPEN = '[';
        public const char TOKEN_ENUM_CLOSE = ']';
        /// <summary>
        /// Caret and dollar are escaped by DoTokenEscapeOld, and unescaped by RemoveTokenEscapeOld,
        /// only in schema mode; the other structural tokens are handled in both modes.
        /// </summary>
        public const char TOKEN_CARET = '^';
        public const char TOKEN_DOLLAR = '$';
        /// <summary>
        /// The double quote is the only character that DoTokenEscape escapes and
        /// RemoveTokenEscapeNew restores.
        /// </summary>
        public const char TOKEN_QUOTE = '\"';

        public const string AdditionalProperties = "additionalProperties";
        public const string AdditionalItems = "additionalItems";
        public const string Required = "required";
        public const string Properties = "properties";
        public const string Enum = "enum";
        public const string Items = "items";
        /// <summary>
        /// Compared against an attribute's Name in ConvertToObjects. When the name matches, the
        /// error for a failed constraint leaves the name out.
        /// </summary>
        public const string TopLevel = "TopLevel";
        public const string AllOf = "allOf";
        public const string AnyOf = "anyOf";
        public const string OneOf = "oneOf";
        public const string Not = "not";
        public const string SchemaRef = "$ref";
        public const string ID = "id";
        public const string Default = "default";
        public const string Title = "title";
        public const string Definitions = "definitions";
        public const string Dependencies = "dependencies";
        public const string PatternProperties = "patternProperties";

        /// <summary>
        /// GetVersionString returns this URI for V4. GetJsonVersion maps either this URI or
        /// SchemaVersionCurrent to V4.
        /// </summary>
        public const string SchemaVersion4 = "http://json-schema.org/draft-04/schema#";
        public const string SchemaVersionCurrent = "http://json-schema.org/schema#";

        /// <summary>
        /// GetReferenceType tests this pattern only after the local and definitions patterns have
        /// failed.
        /// </summary>
        public const string RegExRemoteURI = "^(http|https|ftp|file|[a-zA-Z0-9]*)\\://|[a-zA-Z0-9\\-\\.]+\\.[a-zA-Z](:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\\-\\._\\?\\,\\'/\\\\\\+&amp;%\\$#\\=~])*[^\\.\\,\\)\\(\\s]$";
        /// <summary>
        /// Matches '#' followed by a letter and at least one more letter, digit, backslash or
        /// underscore. For example, "#ab" matches, but "#a" and "#/a" do not.
        /// </summary>
        public const string RegExLocalURI = "^#[a-zA-Z][a-zA-Z0-9\\\\_]+$";
        /// <summary>
        /// Matches "#/definitions" followed by one or more "/name" segments, such as
        /// "#/definitions/foo" or "#/definitions/foo/bar2". "#/definitions" alone does not match.
        /// </summary>
        public const string RegExDefinitionsURI = "^#/(definitions)([/][a-zA-Z][a-zA-Z0-9\\\\_]+)+$";

        /// <summary>
        /// Maps the three states of the nullable bool to JSON literals, so an unset value becomes
        /// "null".
        /// </summary>
        public static string GetBooleanString(bool? bool_value)
        {
            if (true == bool_value) return "true";
            else if (false == bool_value) return "false";
            else return "null";
        }// end of GetBooleanString

        /// <summary>
        /// Whitespace is trimmed, but the comparison is case-sensitive and ordinal. "true" gives
        /// true; "True", "yes", null and empty text all give false.
        /// </summary>
        public static bool GetBooleanObject(string bool_string)
        {
            if (String.IsNullOrEmpty(bool_string)) return false;

            bool_string = bool_string.Trim();

            if (bool_string.Equals("true"))
                return true;
            else if (bool_string.Equals("false"))
                return false;
            else
                return false;
        }

        /// <summary>
        /// Linear search by exact ObjectName. With duplicate names the first one in list order
        /// wins. Returns null for an empty name, an empty list or no match.
        /// </summary>
        public static JsonInstanceObject GetInstanceObject(string object_name, List<JsonInstanceObject> json_instance_object_list)
        {
            if (String.IsNullOrEmpty(object_name) || null == json_instance_object_list || json_instance_object_list.Count < 1)
                return null;

            foreach (JsonInstanceObject curr_obj in json_instance_object_list)
            {
                if (!String.IsNullOrEmpty(curr_obj.ObjectName) && curr_obj.ObjectName.Equals(object_name))
                    return curr_obj;
            }// end of foreach(JsonInstanceObject ...)

            return null;
        }// end of GetInstanceObject

        // This is the method which builds the internal C# object which represents the JSON Object
        // We use the schema to drive the building of the JSON Object because the instance (JSON data input)
        // will sometimes provide types which are wider then that of the schema.
        // i.e. The schema may force this to be an unsigned byte, but the instance will provide a double
        public static JsonInstanceObject ConvertToObjects(JsonSchemaObject json_schema_object, AttributeObject attribute_object)
        {
            // A null attribute is normal here. The OBJECT branch passes null for every schema
            // property missing from the instance, so such properties are skipped rather than
            // reported.
            if (json_schema_object == null || attribute_object == null)
                return null;

            AttributeObject curr_attr_obj = null;
            List<JsonInstanceObject> instance_object_list = null;
            JsonInstanceObject curr_instance_obj = null;
            JsonInstanceObject sub_instance_obj = null;

            // The branch is chosen by the schema's type, not the instance's. A value is forced
            // into the schema type, and text that cannot be converted throws to the caller.
            switch (json_schema_object.ObjectType)
            {
                case JSON_TYPE.NUMBER:
                    // The invariant culture keeps "1.5" parsing the same on every locale.
                    // Non-numeric text throws FormatException.
                    curr_instance_obj = new JsonInstanceObject(json_schema_object, Convert.ToDouble(attribute_object.Value, CultureInfo.InvariantCulture));
                    break;
                case JSON_TYPE.INTEGER:
                    // Integral text only: "2.5" or "abc" throws FormatException, and that
                    // exception propagates unless an IsValidJsonSchema call higher up catches it.
                    curr_instance_obj = new JsonInstanceObject(json_schema_object, Convert.ToInt64(attribute_object.Value));
                    break;
                case JSON_TYPE.STRING:
                    // Instance strings are unescaped in instance mode; see RemoveTokenEscape for
                    // how the old or new scheme is chosen.
                    curr_instance_obj = new JsonInstanceObject(json_schema_object, RemoveTokenEscape(attribute_object.Value, false));
                    break;
                case JSON_TYPE.BOOLEAN:
                    curr_instance_obj = new JsonInstanceObject(json_schema_object, GetBooleanObject(attribute_object.Value));
                    break;
                case JSON_TYPE.NULL:
                    // A NULL node keeps only its schema and has no value.
                    curr_instance_obj = new JsonInstanceObject(json_schema_object);
                    break;
                case JSON_TYPE.ARRAY:

                    // The Schema Defined the Item(s) for the List
                    if (json_schema_object.ObjectList.Count == 1)
                    {
                        // A single item schema applies to every element. For example, items
                        // {type:integer} with instance [1,2,3] yields three INTEGER instances.
                        JsonSchemaObject curr_schema_obj = json_schema_object.ObjectList[0];
                        instance_object_list = new List<JsonInstanceObject>();

                        // for each item in the Attribute List, build the instance
                        foreach (AttributeObject curr_arr_obj in attribute_object.ObjectList)
                        {
                            sub_instance_obj = ConvertToObjects(curr_schema_obj, curr_arr_obj);
                            if (sub_instance_obj != null) instance_object_list.Add(sub_instance_obj);
                        }// end of foreach(AttributeObject curr_arr_obj ...)
                    }
                    else
                    {
                        // Tuple form pairs schema i with element i, up to the shorter of the two
                        // lists. Elements beyond that are handled only by the additional-items
                        // checks below.
                        instance_object_list = new List<JsonInstanceObject>();

                        // The Schema Defined the Item(s) for the List, in tuple form or none at
                        // all; elements past the item schemas are additional items.
                        for (int index = 0; index < json_schema_object.ObjectList.Count && index < attribute_object.ObjectList.Count; index++)
                        {
                            sub_instance_obj = ConvertToObjects(json_schema_object.ObjectList[index],
                                                                attribute_object.ObjectList[index]);
                            if (sub_instance_obj != null) instance_object_list.Add(sub_instance_obj);
                        }// end of for(int index ...)

                        // Check for possible additional items
                        if (attribute_object.ObjectList.Count > json_schema_object.ObjectList.Count)
                        {
                            if (json_schema_object.AdditionalItemsList != null && json_schema_object.AdditionalItemsList.Count > 0)
                            {
                                // Needs at least tuple count plus additional count elements. For
                                // example, with 2 tuple schemas and 2 additional schemas, 3
                                // elements throw. With 5 elements, element 2 uses additional[0],
                                // element 3 uses additional[1] and element 4 falls back to
                                // additional[0].
                                int seg_count = json_schema_object.AdditionalItemsList.Count + json_schema_object.ObjectList.Count;
                                int ai_index = 0;
                                if (seg_count > attribute_object.ObjectList.Count)
                                    throw new ArgumentException("ConvertToObjects: The number of additional items in the JSON ARRAY instance " +
                                                                "list is less than the number permitted in the associated schema.");

                                JsonSchemaObject curr_schema_obj = null;
                                for (int si = json_schema_object.ObjectList.Count; si < attribute_object.ObjectList.Count; si++)
                                {
                                    ai_index = si - json_schema_object.ObjectList.Count;

                                    try
                                    {
                                        // Past the end of the additional item list the first
                                        // additional schema is reused.
                                        curr_schema_obj = json_schema_object.AdditionalItemsList[ai_index < json_schema_object.AdditionalItemsList.Count ? ai_index : 0];
                                        // A null entry in the additional list also falls back to
                                        // the first additional schema.
                                        if (curr_schema_obj == null)
                                            curr_schema_obj = json_schema_object.AdditionalItemsList[0];
                                        sub_instance_obj = ConvertToObjects(curr_schema_obj, attribute_object.ObjectList[si]);
                                        if (sub_instance_obj != null) instance_object_list.Add(sub_instance_obj);
                                    }// end of try
                                    catch
                                    {
                                        throw;
                                    }// end of catch
                                }// end of for(int si ...)
                            }// end of if(ai_index list is valid)
                            else if (json_schema_object.AdditionalItemsBool == true)
                            {
                                // Reached only when no additional schemas exist and
                                // additionalItems is true. If neither condition holds, the extra
                                // elements are not converted and do not appear in the result.
                                JSON_TYPE additional_type = JSON_TYPE.INVALID;
                                JsonSchemaObject default_schema_obj = null;
                                for (int si = json_schema_object.ObjectList.Count; si < attribute_object.ObjectList.Count; si++)
                                {
                                    additional_type = GuessJsonType(attribute_object.ObjectList[si]);
                                    // Each extra element gets a one-off schema from its guessed
                                    // type. The name is empty, like the other array items.
                                    default_schema_obj = new JsonSchemaObject(String.Empty, additional_type, String.Empty);

                                    // Containers also get child schemas guessed from their own
                                    // children, one level deep; see GuessInnerSchema.
                                    if (default_schema_obj.ObjectType == JSON_TYPE.ARRAY || default_schema_obj.ObjectType == JSON_TYPE.OBJECT)
                                        default_schema_obj.AddObjects(GuessInnerSchema(default_schema_obj.ObjectType, attribute_object.ObjectList[si].ObjectList));

                                    sub_instance_obj = ConvertToObjects(default_schema_obj, attribute_object.ObjectList[si]);
                                    if (sub_instance_obj != null) instance_object_list.Add(sub_instance_obj);
                                }// end of for(int si ...)
                            }// end of if(additional_items == true)
                        }// end of if(attribute_object.ObjectList.Count > json_schema_object.ObjectList.Count)
                    }// end of else

                    // When no element was converted, for example for an empty array, the result
                    // stays null. A parent object then leaves this property out.
                    if (instance_object_list.Count > 0)
                        curr_instance_obj = new JsonInstanceObject(json_schema_object, instance_object_list);

                    break;
                case JSON_TYPE.OBJECT:
                    // Each schema property is found in the instance by its name after
                    // DoTokenEscape (quotes backslashed). Instance attribute names are therefore
                    // expected in that escaped form.
                    instance_object_list = new List<JsonInstanceObject>();

                    // For each object defined by the schema
                    foreach (JsonSchemaObject curr_schema_child_obj in json_schema_object.ObjectList)
                    {
                        // Get the matching attribure object
                        curr_attr_obj = AttributeObject.GetAttributeObject(DoTokenEscape(curr_schema_child_obj.ObjectName, false),
                                                                           attribute_object.ObjectList);

                        // Convert Attribute to Instance Object
                        sub_instance_obj = ConvertToObjects(curr_schema_child_obj, curr_attr_obj);
                        if (sub_instance_obj != null) instance_object_list.Add(sub_instance_obj);
                    }// end of foreach(JsonSchemaObject curr_schema_obj ...)

                    // Check for possible additional items: the members that the schema does not
                    // declare, wherever they stand in the instance
                    List<AttributeObject> extra_attr_list = attribute_object.ObjectList.FindAll(attr =>
                        !json_schema_object.ObjectList.Exists(schema_obj => attr.Name.Equals(DoTokenEscape(schema_obj.ObjectName, false))));
                    // extra_attr_list holds the instance members whose names match no escaped
                    // schema property name, in instance order. It is built with a nested scan, so
                    // the cost grows with the product of the two list sizes.
                    if (extra_attr_list.Count > 0)
                    {
                        int seg_count;
                        int ai_index = 0;
                        if (json_schema_object.AdditionalPropertiesList != null && json_schema_object.AdditionalPropertiesList.Count > 0)
                        {
                            // Here seg_count is only the number of additional property schemas. If
                            // there are more schemas than extra properties, it throws. For
                            // example, 2 schemas with 1 extra property throw; with 3 extras, the
                            // first two match by position and the third reuses schema [0].
                            seg_count = json_schema_object.AdditionalPropertiesList.Count;
                            ai_index = 0;

                            if (seg_count > extra_attr_list.Count)
                                throw new ArgumentException("ConvertToObjects: The number of additional properties in the JSON OBJECT instance " +
                                                            "list is less than the number permitted in the associated schema.");

                            JsonSchemaObject curr_schema_obj = null;
                            for (int si = 0; si < extra_attr_list.Count; si++)
                            {
                                ai_index = si;

                                try
                                {
                                    // With several additional property schemas they are matched by
                                    // position. Past the end of the list, as with one, the first is
                                    // reused for every extra property.
                                    if (ai_index < json_schema_object.AdditionalPropertiesList.Count)
                                        curr_schema_obj = JsonSchemaObject.CopyObject(json_schema_object.AdditionalPropertiesList[ai_index]);
                                    else
                                        curr_schema_obj = JsonSchemaObject.CopyObject(json_schema_object.AdditionalPropertiesList[0]);
                                    // The copy lets one shared schema serve several properties,
                                    // each renamed to its instance key, without the shared schema
                                    // being changed.
                                    JsonSchemaObject.ReplaceObjectName(extra_attr_list[si].Name, curr_schema_obj);
                                    sub_instance_obj = ConvertToObjects(curr_schema_obj, extra_attr_list[si]);
                                    if (sub_instance_obj != null) instance_object_list.Add(sub_instance_obj);
                                }// end of try
                                catch (Exception)
                                {
                                    throw;
                                }// end of catch
                            }// end of for(int si ...)
                        }// end of if(additional_props_list != null && additional_props_list.Count > 0)
                        else if (json_schema_object.AdditionalPropertiesBool == true)
                        {
                            // Pattern properties are consulted only on this path, when no
                            // additionalProperties schemas exist and additionalProperties is true.
                            // Otherwise the extra members are not converted.
                            JSON_TYPE additional_type = JSON_TYPE.INVALID;
                            JsonSchemaObject default_schema_obj = null;

                            for (int si = 0; si < extra_attr_list.Count; si++)
                            {
                                default_schema_obj = null;
                                // The guessed type is computed first but is used only when no
                                // pattern property matches.
                                additional_type = GuessJsonType(extra_attr_list[si]);

                                // Check pattern_prop match
                                default_schema_obj = JsonSchemaObject.CopyObject(GetPatternProp(extra_attr_list[si], json_schema_object));
                                // With no pattern match, the schema comes from the guessed type
                                // and takes the property's own name, so the instance keeps its
                                // key.
                                if (default_schema_obj == null)
                                {
                                    default_schema_obj = new JsonSchemaObject(extra_attr_list[si].Name, additional_type, String.Empty);

                                    if (default_schema_obj.ObjectType == JSON_TYPE.ARRAY || default_schema_obj.ObjectType == JSON_TYPE.OBJECT)
                                        default_schema_obj.AddObjects(GuessInnerSchema(default_schema_obj.ObjectType, extra_attr_list[si].ObjectList));
                                }// end of if(default_schema_obj == null)
                                else
                                {
                                    // Here a copy of the matched pattern schema object is renamed
                                    // to the instance property name, so the pattern keeps its own.
                                    JsonSchemaObject.ReplaceObjectName(extra_attr_list[si].Name, default_schema_obj);
                                }

                                sub_instance_obj = ConvertToObjects(default_schema_obj, extra_attr_list[si]);
                                if (sub_instance_obj != null) instance_object_list.Add(sub_instance_obj);
                            }// end of for(int si ...)
                        }// end of else if(additional_properties == true)
                    }// end of if(extra_attr_list.Count > 0)

                    // An object whose members all failed to convert or were absent, for example
                    // {}, yields null.
                    if (instance_object_list.Count > 0)
                        curr_instance_obj = new JsonInstanceObject(json_schema_object, instance_object_list);

                    break;
                default:
                    // This could be a constraint: not, allOf, anyOf, oneOf
                    if (json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.INVALID)
                    {
                        // Possibly a not supported type, but normal JSON Object
                        break;
                    }// end of if(json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.INVALID)

                    // A null result from a constraint is an error here. Inside an enclosing
                    // IsValidJsonSchema, that error is caught and becomes a non-match.
                    curr_instance_obj = DoConstriant(json_schema_object, attribute_object);
                    if (curr_instance_obj == null)
                    {
                        // Names the attribute in the message unless it is unnamed or the top-level
                        // node.
                        if (String.IsNullOrEmpty(attribute_object.Name) || attribute_object.Name.Equals(TopLevel))
                            throw new ArgumentException("ConvertToObject: The JSON Instance Attribute Object " +
                                                        "is not consistent with the schema definition");
                        else
                            throw new ArgumentException("ConvertToObject: The JSON Instance Attribute Object " +
                                                        "'" + attribute_object.Name + "' " +
                                                        "is not consistent with the schema definition");
                    }// end of if(curr_instance_obj == null)

                    break;
            }// end of switch()

            return curr_instance_obj;
        }// end of ConvertToObjects

        /// <summary>
        /// Uses JsonInstanceObject.Equals, so the match follows whatever that type defines. Returns
        /// the first matching index, or -1 when nothing matches or an argument is null.
        /// </summary>
        public static int FindObjectIndex(JsonInstanceObject json_instance_object, List<JsonInstanceObject> json_instance_object_list)
        {
            if (null == json_instance_object || null == json_instance_object_list || json_instance_object_list.Count < 0)
                return -1;

            for (int i = 0; i < json_instance_object_list.Count; i++)
            {
                if (json_instance_object_list[i].Equals(json_instance_object))
                    return i;
            }// end of for(int i ...)

            return -1;
        }// end of FindObjectIndex

        /// <summary>
        /// The subschemas come from the constraint node's ObjectList. An empty list, or a
        /// constraint type not handled below, returns null, which ConvertToObjects reports as an
        /// error.
        /// </summary>
        private static JsonInstanceObject DoConstriant(JsonSchemaObject json_schema_object, AttributeObject attribute_object)
        {
            if (null == json_schema_object || null == attribute_object || null == json_schema_object.ObjectList || json_schema_object.ObjectList.Count < 1)
                return null;

            JsonInstanceObject json_instance_object = null;
            // not: if any subschema validates, the result is null. Otherwise the instance is
            // converted with a schema guessed from its own content. Instances built by the trial
            // validations are discarded.
            if (json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.NOT)
            {
                foreach (JsonSchemaObject curr_obj in json_schema_object.ObjectList)
                {
                    if (IsValidJsonSchema(curr_obj, attribute_object, ref json_instance_object)) return null;
                }// end of foreach(JsonSchemaObject curr_obj ...)

                JsonSchemaObject new_curr_obj = new JsonSchemaObject(attribute_object.Name,
                                                                     GuessJsonType(attribute_object), string.Empty);

                if (new_curr_obj.ObjectType == JSON_TYPE.ARRAY || new_curr_obj.ObjectType == JSON_TYPE.OBJECT)
                    new_curr_obj.AddObjects(GuessInnerSchema(new_curr_obj.ObjectType, attribute_object.ObjectList));

                return ConvertToObjects(new_curr_obj, attribute_object);
            }// end of if(json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.NOT)
            else if (json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ALLOF)
            {
                // allOf: every subschema must validate. Each call overwrites the ref, so the
                // result is the instance from the last subschema. For example, allOf [number,
                // integer] with 5 returns the INTEGER-typed instance.
                foreach (JsonSchemaObject curr_obj in json_schema_object.ObjectList)
                {
                    if (!IsValidJsonSchema(curr_obj, attribute_object, ref json_instance_object)) return null;
                }// end of foreach(JsonSchemaObject curr_obj ...)

                return json_instance_object;
            }// end of else if(json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ALLOF)
            else if (json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ANYOF)
            {
                // anyOf: the first subschema that validates wins, so list order decides which
                // typed instance is returned.
                foreach (JsonSchemaObject curr_obj in json_schema_object.ObjectList)
                {
                    if (IsValidJsonSchema(curr_obj, attribute_object, ref json_instance_object)) return json_instance_object;
                }// end of foreach(JsonSchemaObject curr_obj ...)

                return null;
            }// end of else if(json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ANYOF)
            else if (json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ONEOF)
            {
                // oneOf: counts matches and stops as soon as a second appears. Only exactly one
                // match returns an instance; zero or two or more return null.
                int valid_match_count = 0;
                JsonInstanceObject temp_instance_obj = null;
                foreach (JsonSchemaObject curr_obj in json_schema_object.ObjectList)
                {
                    if (IsValidJsonSchema(curr_obj, attribute_object, ref temp_instance_obj))
                    {
                        valid_match_count++;
                        json_instance_object = temp_instance_obj;
                    }// end of if(IsValidJsonSchema(curr_obj, attribute_object, ref temp_instance_obj))

                    if (valid_match_count > 1)
                    {
                        break;
                    }
                }// end of foreach(JsonSchemaObject curr_obj ...)

                if (valid_match_count == 1) return json_instance_object;
                else return null;
            }// end of else if(json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ONEOF)

            return null;
        }

        /// <summary>
        /// Checks only that the instance's guessed type fits the subschema's declared type, then
        /// converts a renamed copy and returns it through the ref. It returns true even when that
        /// conversion gives null without throwing.
        /// </summary>
        private static bool IsValidJsonSchema(JsonSchemaObject json_schema_object, AttributeObject attribute_object, ref JsonInstanceObject json_instance_object)
        {
            if (null == json_schema_object || null == attribute_object)
                return false;

            bool is_valid = false;
            try
            {
                 switch (json_schema_object.ObjectType)
                 {
                     case JSON_TYPE.ARRAY:
                         // Arrays and objects are told apart by GuessObjectListType: an unnamed
                         // first child means array. An empty [] or {} gives INVALID, so it never
                         // matches either type.
                         if (GuessObjectListType(attribute_object.ObjectList) == JSON_TYPE.ARRAY) is_valid = true;
                         break;
                    case JSON_TYPE.BOOLEAN:
                         if (GuessJsonType(attribute_object) == JSON_TYPE.BOOLEAN) is_valid = true;
                         break;
                    case JSON_TYPE.INTEGER:
                         if (GuessJsonType(attribute_object) == JSON_TYPE.INTEGER) is_valid = true;
                         break;
                    case JSON_TYPE.NUMBER:
                         // NUMBER accepts integers as well. For example, 3 passes both INTEGER and
                         // NUMBER, but 3.5 passes only NUMBER.
                         if (GuessJsonType(attribute_object) == JSON_TYPE.NUMBER || GuessJsonType(attribute_object) == JSON_TYPE.INTEGER) is_valid = true;
                         break;
                    case JSON_TYPE.NULL:
                         if (GuessJsonType(attribute_object) == JSON_TYPE.NULL) is_valid = true;
                         break;
                    case JSON_TYPE.STRING:
                         if (GuessJsonType(attribute_object) == JSON_TYPE.STRING) is_valid = true;
                         break;
                    case JSON_TYPE.OBJECT:
                         if (GuessObjectListType(attribute_object.ObjectList) == JSON_TYPE.OBJECT) is_valid = true;
                         break;
                 }// end of switch(json_schema_object.ObjectType)

                // Any ObjectType not listed in the switch leaves is_valid false, so such
                // subschemas never match.
                if (is_valid)
                {
                    // Renaming a copy keeps the shared subschema unchanged and gives the instance
                    // the attribute's name.
                    JsonSchemaObject curr_schema_obj = JsonSchemaObject.CopyObject(json_schema_object);
                    JsonSchemaObject.ReplaceObjectName(attribute_object.Name, curr_schema_obj);
                    json_instance_object = ConvertToObjects(curr_schema_obj, attribute_object);
                }// end of if(is_valid)
            }// end of try
            catch
            {
                // Any exception from conversion, such as a failed number parse or additional-item
                // count check deep in the subtree, becomes a plain non-match.
                is_valid = false;
            }// end of catch

            return is_valid;
        }

        /// <summary>
        /// Looks only at the direct children's names for allOf, anyOf, oneOf or not. Constraints
        /// nested deeper are not seen.
        /// </summary>
        public static bool IsConstraintExist(AttributeObject attribute_object)
        {
            if (attribute_object == null) return false;
            if (AttributeObject.IsAttributeExist(JsonUtility.AllOf, attribute_object.ObjectList) ||
                AttributeObject.IsAttributeExist(JsonUtility.AnyOf, attribute_object.ObjectList) ||
                AttributeObject.IsAttributeExist(JsonUtility.OneOf, attribute_object.ObjectList) ||
                AttributeObject.IsAttributeExist(JsonUtility.Not, attribute_object.ObjectList))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Each pattern property's ObjectName is used as a regular expression against the instance
        /// key. Regex.Match is unanchored, so "S_" matches "xS_y" but "^S_" does not. The first
        /// match in list order is returned, not a copy.
        /// </summary>
        private static JsonSchemaObject GetPatternProp(AttributeObject attribute_object, JsonSchemaObject json_schema_object)
        {
            if (null == json_schema_object || null == json_schema_object.PatternProperties || 
                null == json_schema_object.PatternProperties.ObjectList || json_schema_object.PatternProperties.ObjectList.Count < 1)
                return null;

            foreach (JsonSchemaObject curr_obj in json_schema_object.PatternProperties.ObjectList)
            {
                if (Regex.Match(attribute_object.Name, curr_obj.ObjectName).Success)
                    return curr_obj;
            }// end of foreach(JsonSchemaObject curr_obj ...)

            return null;
        }// end of GetPatternProp

        /// <summary>
        /// With the default INVALID type, any of the three forms is accepted. Other type values not
        /// listed here return false.
        /// </summary>
        public static bool IsValidReferenceUrl(string uri_string, JSON_POINTER_TYPE ref_type = JSON_POINTER_TYPE.INVALID)
        {
            if (String.IsNullOrEmpty(uri_string)) return false;

            if (ref_type == JSON_POINTER_TYPE.INTERNAL)
                return Regex.Match(uri_string, RegExLocalURI).Success ? true : false;

            if (ref_type == JSON_POINTER_TYPE.DEFINITIONS)
                return Regex.Match(uri_string, RegExDefinitionsURI).Success ? true : false;

            if (ref_type == JSON_POINTER_TYPE.EXTERNAL)
                return Regex.Match(uri_string, RegExRemoteURI).Success ? true : false;

            if (ref_type == JSON_POINTER_TYPE.INVALID)
                return (Regex.Match(uri_string, RegExRemoteURI).Success || Regex.Match(uri_string, RegExDefinitionsURI).Success
                        || Regex.Match(uri_string, RegExLocalURI).Success) ? true : false;

            return false;
        }// end of IsValidReferenceUrl

        /// <summary>
        /// Order matters: local, then definitions, then remote. "#/definitions/a1" fails the local
        /// pattern because '/' is not allowed there, and it is classed as DEFINITIONS.
        /// </summary>
        public static JSON_POINTER_TYPE GetReferenceType(string uri_string)
        {
            if (String.IsNullOrEmpty(uri_string)) return JSON_POINTER_TYPE.INVALID;
            if (Regex.Match(uri_string, RegExLocalURI).Success) return JSON_POINTER_TYPE.INTERNAL;
            if (Regex.Match(uri_string, RegExDefinitionsURI).Success) return JSON_POINTER_TYPE.DEFINITIONS;
            if (Regex.Match(uri_string, RegExRemoteURI).Success) return JSON_POINTER_TYPE.EXTERNAL;
            return JSON_POINTER_TYPE.INVALID;
        }// end of GetReferenceType

        /// <summary>
        /// V4 is the only version with a URI. Every other value gives an empty string.
        /// </summary>
        public static string GetVersionString(JSON_VERSION version)
        {
            if (version == JSON_VERSION.V4)
                return SchemaVersion4;
            else
                return String.Empty;
        }

        /// <summary>
        /// Plain substring search, so the URI counts wherever it appears in the text, even outside
        /// "$schema". Both known URIs give V4.
        /// </summary>
        public static JSON_VERSION GetJsonVersion(string json_schema_string)
        {
            if (String.IsNullOrEmpty(json_schema_string)) return JSON_VERSION.INVALID;
            if (json_schema_string.Contains(SchemaVersion4) || json_schema_string.Contains(SchemaVersionCurrent)) return JSON_VERSION.V4;
            
            return JSON_VERSION.INVALID;
        }// end of GetJsonVersion()

        /// <summary>
        /// Decides by the first element only. An unnamed first child means an array; a named one
        /// means an object. Later elements are not checked.
        /// </summary>
        private static JSON_TYPE GuessObjectListType(List<AttributeObject> attribute_list)
        {
            if (null == attribute_list || attribute_list.Count < 1) return JSON_TYPE.INVALID;
            if (String.IsNullOrEmpty(attribute_list[0].Name)) return JSON_TYPE.ARRAY;
            return JSON_TYPE.OBJECT;
        }// end of GuessObjectListType

        /// <summary>
        /// The tests run in this order. The IsString flag comes first, so a quoted "true" or "12"
        /// stays STRING. Next come the true, false and null literals. Then Int64 is tried before
        /// Double, so "42" gives INTEGER, "4.2e1" gives NUMBER and "9999999999999999999999"
        /// overflows long and gives NUMBER. Any other unquoted text gives STRING.
        /// </summary>
        private static JSON_TYPE GuessJsonType(AttributeObject attribute_object)
        {
            if (attribute_object == null) return JSON_TYPE.INVALID;

            double double_value = 0.0;
            long long_value = 0;
            if (!string.IsNullOrEmpty(attribute_object.Value))
            {
                if (attribute_object.IsString)
                    return JSON_TYPE.STRING;
                if (attribute_object.Value.Trim().Equals("true") || attribute_object.Value.Trim().Equals("false"))
                    return JSON_TYPE.BOOLEAN;
                if (attribute_object.Value.Trim().Equals("null"))
                    return JSON_TYPE.NULL;
                if (Int64.TryParse(attribute_object.Value, out long_value))
                    return JSON_TYPE.INTEGER;
                if (Double.TryParse(attribute_object.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double_value))
                    return JSON_TYPE.NUMBER;
                return JSON_TYPE.STRING;
            }// end of if(!String.IsNullOrEmpty(attribute_object.Value))
            else if (null != attribute_object.ObjectList && attribute_object.ObjectList.Count > 0)
            {
                return GuessObjectListType(attribute_object.ObjectList);
            }// end of else if(null != attribute_object.ObjectList && attribute_object.ObjectList.Count > 0)

            return JSON_TYPE.INVALID;
        }// end of GuessJsonType

        /// <summary>
        /// Returns null for types that are not containers. Callers guard with an ARRAY or OBJECT
        /// check before calling.
        /// </summary>
        private static List<JsonSchemaObject> GuessInnerSchema(JSON_TYPE json_type, List<AttributeObject> attribute_object_list)
        {
            if (json_type == JSON_TYPE.OBJECT)
                return GuessInnerObjectPropSchema(attribute_object_list);
            else if (json_type == JSON_TYPE.ARRAY)
                return GuessInnerArrayItemSchema(attribute_object_list);

            return null;
        }

        /// <summary>
        /// Builds one schema per child, named after the child, with the child's guessed type.
        /// Children whose type is INVALID are dropped. Nested containers get no inner schemas of
        /// their own.
        /// </summary>
        private static List<JsonSchemaObject> GuessInnerObjectPropSchema(List<AttributeObject> attribute_object_list)
        {
            if (attribute_object_list == null || attribute_object_list.Count < 1) return null;

            List<JsonSchemaObject> schema_object_list = new List<JsonSchemaObject>();

            JSON_TYPE json_type = JSON_TYPE.INVALID;
            foreach (AttributeObject curr_obj in attribute_object_list)
            {
                json_type = GuessJsonType(curr_obj);
                if (json_type != JSON_TYPE.INVALID)
                    schema_object_list.Add(new JsonSchemaObject(curr_obj.Name, json_type, string.Empty));
            }

            return schema_object_list;
        }

        /// <summary>
        /// Builds one schema per element with a guessed type, then collapses the list to a single
        /// schema when all the types agree. ConvertToObjects then takes its single-item path. For
        /// example, [1,2,3] gives one INTEGER schema, while [1,"a"] keeps two schemas and is paired
        /// by position.
        /// </summary>
        private static List<JsonSchemaObject> GuessInnerArrayItemSchema(List<AttributeObject> attribute_object_list)
        {
            if (attribute_object_list == null || attribute_object_list.Count < 1) return null;

            List<JsonSchemaObject> schema_object_list = new List<JsonSchemaObject>();

            JSON_TYPE json_type = JSON_TYPE.INVALID;
            foreach (AttributeObject curr_obj in attribute_object_list)
            {
                json_type = GuessJsonType(curr_obj);
                if (json_type != JSON_TYPE.INVALID)
                    schema_object_list.Add(new JsonSchemaObject(curr_obj.Name, json_type, String.Empty));
            }

            bool is_unique = true;
            for (int first_index = 0; first_index < schema_object_list.Count; first_index++)
            {
                for (int second_index = (first_index + 1); second_index < schema_object_list.Count; second_index++)
                {
                    if (schema_object_list[first_index].ObjectType != schema_object_list[second_index].ObjectType)
                    {
                        is_unique = false;
                        break;
                    }
                }// end of for(int second_index ...)

                if (!is_unique)
                {
                    break;
                }
            }// end of for(int first_index ...)

            // A single-element list also collapses, trivially, to itself.
            if (is_unique && schema_object_list.Count > 0)
            {
                // A copy of the first schema is kept before Clear, which empties the list that
                // holds the original.
                JsonSchemaObject temp_obj = JsonSchemaObject.CopyObject(schema_object_list[0]);
                schema_object_list.Clear();
                schema_object_list.Add(temp_obj);
            }// end of if(is_unique == true)

            return schema_object_list;
        }// end of GuessInnerArrayItemSchema

        // Escape tokens in a string so that it is not mistaken for a token
        public static string DoTokenEscapeOld(string text_string, bool is_schema)
        {
            // Schema mode puts one backslash before ^ $ { } [ ] and ,. Instance mode puts two
            // backslashes before { } [ ] and , and leaves ^ and $ alone. For example, "a,b"
            // becomes a\,b in schema mode and a\\,b in instance mode.
            if (String.IsNullOrEmpty(text_string)) return text_string;

            string new_str = text_string;
            if (text_string.Contains(JsonUtility.TOKEN_CARET.ToString()) & is_schema)
                new_str = new_str.Replace(JsonUtility.TOKEN_CARET.ToString(), "\\" + JsonUtility.TOKEN_CARET.ToString());

            if (text_string.Contains(JsonUtility.TOKEN_DOLLAR.ToString()) & is_schema)
                new_str = new_str.Replace(JsonUtility.TOKEN_DOLLAR.ToString(), "\\" + JsonUtility.TOKEN_DOLLAR.ToString());

            if (text_string.Contains(JsonUtility.TOKEN_OPEN.ToString()))
                if (is_schema)
                    new_str = new_str.Replace(JsonUtility.TOKEN_OPEN.ToString(), "\\" + JsonUtility.TOKEN_OPEN.ToString());
                else
                    new_str = new_str.Replace(JsonUtility.TOKEN_OPEN.ToString(), "\\\\" + JsonUtility.TOKEN_OPEN.ToString());

            if (text_string.Contains(JsonUtility.TOKEN_CLOSE.ToString()))
                if(is_schema)
                    new_str = new_str.Replace(JsonUtility.TOKEN_CLOSE.ToString(), "\\" + JsonUtility.TOKEN_CLOSE.ToString());
                else
                    new_str = new_str.Replace(JsonUtility.TOKEN_CLOSE.ToString(), "\\\\" + JsonUtility.TOKEN_CLOSE.ToString());

            if (text_string.Contains(JsonUtility.TOKEN_ENUM_OPEN.ToString()))
                if (is_schema)
                    new_str = new_str.Replace(JsonUtility.TOKEN_ENUM_OPEN.ToString(), "\\" + JsonUtility.TOKEN_ENUM_OPEN.ToString());
                else
                    new_str = new_str.Replace(JsonUtility.TOKEN_ENUM_OPEN.ToString(), "\\\\" + JsonUtility.TOKEN_ENUM_OPEN.ToString());

            if (text_string.Contains(JsonUtility.TOKEN_ENUM_CLOSE.ToString()))
                if (is_schema) 
                    new_str = new_str.Replace(JsonUtility.TOKEN_ENUM_CLOSE.ToString(), "\\" + JsonUtility.TOKEN_ENUM_CLOSE.ToString());
                else
                    new_str = new_str.Replace(JsonUtility.TOKEN_ENUM_CLOSE.ToString(), "\\\\" + JsonUtility.TOKEN_ENUM_CLOSE.ToString());

            if (text_string.Contains(JsonUtility.TOKEN_COMMA.ToString()))
                if (is_schema)
                    new_str = new_str.Replace(JsonUtility.TOKEN_COMMA.ToString(), "\\" + JsonUtility.TOKEN_COMMA.ToString());
                else
                    new_str = new_str.Replace(JsonUtility.TOKEN_COMMA.ToString(), "\\\\" + JsonUtility.TOKEN_COMMA.ToString());

            return new_str;
        }// end of DoTokenEscapeOld()

        /// <summary>
        /// Puts a backslash before each double quote, so say "x" becomes say \"x\". All other
        /// characters pass through unchanged.
        /// </summary>
        public static string DoTokenEscape(string text_string, bool is_schema)
        {
            if (String.IsNullOrEmpty(text_string)) return text_string;

            string new_str = text_string;
            if (text_string.Contains(JsonUtility.TOKEN_QUOTE.ToString()))
                new_str = new_str.Replace(JsonUtility.TOKEN_QUOTE.ToString(), "\\" + JsonUtility.TOKEN_QUOTE.ToString());

            return new_str;
        }

        /// <summary>
        /// A string holding any old-style escape, as IsOldEscapeUsed detects, is unescaped with the
        /// old rules for the given mode. Otherwise only \" is restored.
        /// </summary>
        public static string RemoveTokenEscape(string escaped_text_string, bool is_schema)
        {
            if (IsOldEscapeUsed(escaped_text_string))
                return RemoveTokenEscapeOld(escaped_text_string, is_schema);
            
            return RemoveTokenEscapeNew(escaped_text_string);
        }// end of RemoveTokenEscape

        /// <summary>
        /// Reverses DoTokenEscapeOld. The is_schema flag must match the one used when escaping, or
        /// the wrong number of backslashes is stripped.
        /// </summary>
        public static string RemoveTokenEscapeOld(string escaped_text_string, bool is_schema)
        {
            if (String.IsNullOrEmpty(escaped_text_string)) return escaped_text_string;

            string new_str = escaped_text_string;
            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_CARET) & is_schema)
                new_str = new_str.Replace("\\" + JsonUtility.TOKEN_CARET.ToString(), JsonUtility.TOKEN_CARET.ToString());

            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_DOLLAR) & is_schema)
                new_str = new_str.Replace("\\" + JsonUtility.TOKEN_DOLLAR.ToString(), JsonUtility.TOKEN_DOLLAR.ToString());

            // Either escape form makes the branch run, but the mode decides what is removed. For
            // example, a\\{ becomes a{ in instance mode, but a\{ in schema mode, where only one
            // backslash is taken.
            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_OPEN) || escaped_text_string.Contains("\\\\" + JsonUtility.TOKEN_OPEN))
                if (is_schema)
                    new_str = new_str.Replace("\\" + JsonUtility.TOKEN_OPEN.ToString(), JsonUtility.TOKEN_OPEN.ToString());
                else
                    new_str = new_str.Replace("\\\\" + JsonUtility.TOKEN_OPEN.ToString(), JsonUtility.TOKEN_OPEN.ToString());

            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_CLOSE) || escaped_text_string.Contains("\\\\" + JsonUtility.TOKEN_CLOSE))
                if (is_schema)
                    new_str = new_str.Replace("\\" + JsonUtility.TOKEN_CLOSE.ToString(), JsonUtility.TOKEN_CLOSE.ToString());
                else
                    new_str = new_str.Replace("\\\\" + JsonUtility.TOKEN_CLOSE.ToString(), JsonUtility.TOKEN_CLOSE.ToString());

            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_ENUM_OPEN) || escaped_text_string.Contains("\\\\" + JsonUtility.TOKEN_ENUM_OPEN))
                if (is_schema)
                    new_str = new_str.Replace("\\" + JsonUtility.TOKEN_ENUM_OPEN.ToString(), JsonUtility.TOKEN_ENUM_OPEN.ToString());
                else
                    new_str = new_str.Replace("\\\\" + JsonUtility.TOKEN_ENUM_OPEN.ToString(), JsonUtility.TOKEN_ENUM_OPEN.ToString());

            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_ENUM_CLOSE) || escaped_text_string.Contains("\\\\" + JsonUtility.TOKEN_ENUM_CLOSE))
                if (is_schema) 
                    new_str = new_str.Replace("\\" + JsonUtility.TOKEN_ENUM_CLOSE.ToString(), JsonUtility.TOKEN_ENUM_CLOSE.ToString());
                else
                    new_str = new_str.Replace("\\\\" + JsonUtility.TOKEN_ENUM_CLOSE.ToString(), JsonUtility.TOKEN_ENUM_CLOSE.ToString());

            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_COMMA) || escaped_text_string.Contains("\\\\" + JsonUtility.TOKEN_COMMA))
                if (is_schema)
                    new_str = new_str.Replace("\\" + JsonUtility.TOKEN_COMMA.ToString(), JsonUtility.TOKEN_COMMA.ToString());
                else
                    new_str = new_str.Replace("\\\\" + JsonUtility.TOKEN_COMMA.ToString(), JsonUtility.TOKEN_COMMA.ToString());

            return new_str;
        }// end of RemoveTokenEscapeOld

        /// <summary>
        /// Undoes DoTokenEscape by turning each \" back into a quote. Other backslash sequences
        /// stay as they are.
        /// </summary>
        public static string RemoveTokenEscapeNew(string escaped_text_string)
        {
            if (String.IsNullOrEmpty(escaped_text_string)) return escaped_text_string;

            string new_str = escaped_text_string;
            if (new_str.Contains("\\" + JsonUtility.TOKEN_QUOTE))
                new_str = new_str.Replace("\\" + JsonUtility.TOKEN_QUOTE.ToString(), JsonUtility.TOKEN_QUOTE.ToString());
            
            return new_str;
        }

        public static bool IsOldEscapeUsed(string escaped_text_string)
        {
            if (String.IsNullOrEmpty(escaped_text_string)) return false;

            // even though we are using the new escape mode, we might find that the
            // user copy/pasted some old stuff, we are gonna check the string anyway
            // We don't want to mistake back slash (\) as a ligitimate character used
            // in key value pair so we gotta do this

            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_CARET)) return true;
            // Any backslash directly before one of the seven old token characters switches
            // RemoveTokenEscape to the old rules. For example, a value such as C:\{x} counts as
            // old-escaped.
            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_DOLLAR)) return true;
            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_OPEN) || escaped_text_string.Contains("\\\\" + JsonUtility.TOKEN_OPEN)) return true;
            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_CLOSE) || escaped_text_string.Contains("\\\\" + JsonUtility.TOKEN_CLOSE)) return true;
            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_ENUM_OPEN) || escaped_text_string.Contains("\\\\" + JsonUtility.TOKEN_ENUM_OPEN)) return true;
            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_ENUM_CLOSE) || escaped_text_string.Contains("\\\\" + JsonUtility.TOKEN_ENUM_CLOSE)) return true;
            if (escaped_text_string.Contains("\\" + JsonUtility.TOKEN_COMMA) || escaped_text_string.Contains("\\\\" + JsonUtility.TOKEN_COMMA)) return true;
            return false;
        }// end of IsOldEscapeUsed()
    }// end of class JsonUtility

}// end of namespace JsonUtilities
