/*
 * Converts JSON Schema text into a tree of JsonSchemaObject and writes such a tree back out as
 * text. Deserialize checks an optional UTF-8 byte limit and scans the text into an AttributeObject
 * tree with one of two stack-based scanners. It keeps that root in _attribute_holder_object, and
 * ConvertToObjects then walks it recursively, choosing each node's branch from "type", a
 * combinator or "$ref". References resolve against that stored root, against enclosing
 * "definitions", or against schemas registered earlier by ID, so an external schema must be
 * registered before the schema that points to it is deserialized. Serialize walks the tree the
 * other way, trimming trailing commas before each closing brace.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using JsonUtilities;

namespace JsonEngine
{
    /// <summary>
    /// Deserialize and Serialize both write instance fields, and the reference resolver reads them,
    /// so calls on one instance affect each other. A schema registered through AddSchemaRef stays
    /// available to every later Deserialize, and the version and attribute root always reflect the
    /// most recent call that set them. Concurrent calls on one instance share all of this state.
    /// </summary>
    public class JsonSchemaEngine
    {
        /// <summary>
        /// Written by GetSchemaObjectString from the version of any object that carries one. It
        /// holds the text emitted as "$schema", so after Serialize it reflects the last versioned
        /// object written.
        /// </summary>
        private string _schema_version = string.Empty;
        /// <summary>
        /// Set by Deserialize from the whole input text before scanning, and by
        /// GetSchemaObjectString when a versioned object is written. During Deserialize an INVALID
        /// value leaves the root attribute unnamed instead of naming it "TopLevel".
        /// </summary>
        private JSON_VERSION _version = JSON_VERSION.INVALID;
        /// <summary>
        /// Registered schemas keyed by their ObjectID. It is created by the first AddSchemaRef and
        /// read only by the EXTERNAL branch of GetSchemaRefObject. A "$ref" of "common.json#point"
        /// looks up the key "common.json#", so a schema meant for fragment lookups must be
        /// registered with an ID that ends in '#'.
        /// </summary>
        private Dictionary<string, JsonSchemaObject> _schema_ref_list = null;
        /// <summary>
        /// Root of the attribute tree from the most recent Deserialize. GetSchemaRefObject searches
        /// it for INTERNAL references while ConvertToObjects is still running, so it must be
        /// assigned before conversion starts. Every Deserialize replaces it, including the one
        /// inside AddSchemaRef(string).
        /// </summary>
        private AttributeObject _attribute_holder_object = null;
        /// <summary>
        /// Maximum input size in UTF-8 bytes, and -1 turns the check off. Every other value is
        /// enforced as given: a limit of 0 rejects every non-empty string, and any negative value
        /// other than -1 also rejects every input, because a byte count is never below zero.
        /// </summary>
        private int _schema_size_byte_limit = -1;
        
        /// <summary>
        /// The limit affects only Deserialize, including calls made through AddSchemaRef(string);
        /// Serialize output is never measured.
        /// </summary>
        public JsonSchemaEngine(int schema_size_byte_limit = -1)
        {
            _schema_size_byte_limit = schema_size_byte_limit;
        }

       
        public string Serialize(JsonSchemaObject json_schema_object)  
        {
            if (json_schema_object == null)
                throw new ArgumentException("Serialize: The JSON schema object cannot be null");
            // The root is written with its name escaped, and its text begins with a newline. An
            // unnamed root opens with a bare brace and so forms a complete JSON object, while a
            // named root is written as a key followed by its object.
            return GetSchemaObjectString(json_schema_object);
        }
        
        # region Deserialize Methods
        
        public JsonSchemaObject Deserialize(string json_schema)  
        {
            // Null and empty input throw ArgumentException before the byte check and before any
            // field is changed.
            if (string.IsNullOrEmpty(json_schema))
                throw new ArgumentException("Deserialize:The Json Schema string cannot be null/empty.");

            if (_schema_size_byte_limit != -1)
            {
                // The check counts UTF-8 bytes, not characters. "héllo" is five characters but six
                // bytes, so with a limit of 5 it is rejected even though its Length is 5.
                if (Encoding.UTF8.GetBytes(json_schema).Length > _schema_size_byte_limit)
                    throw new ArgumentException("Deserialize:The Json Schema string size in bytes cannot exceed the specified maximum of " + _schema_size_byte_limit.ToString() + " bytes.");
            }
            
            // _version is read from the whole text before parsing and decides the root's name. A
            // recognised version names it "TopLevel", which ConvertToObjects compares against to
            // build the root from $schema, title, description and id. An unrecognised one leaves
            // the name empty, so the root converts as an ordinary object with minProperties,
            // maxProperties and additionalProperties read.
            _version = JsonUtility.GetJsonVersion(json_schema);
            if (_version == JSON_VERSION.INVALID)
                _attribute_holder_object = GetSchemaAttribute(string.Empty, json_schema);
            else
                _attribute_holder_object = GetSchemaAttribute("TopLevel", json_schema);
            return ConvertToObjects(_attribute_holder_object);
        }
        # endregion
        
        // The following methods allow the user to add schema's to be used to resolve 
        # region AddSchemaRef methods

        // Ref list is a collection where the keys are the schema IDs and the values are JSON schema objects.
        public void AddSchemaRef(JsonSchemaObject schema_ref_object)
        {
            string exception_message = string.Empty;

            # region Validate
            // A schema without an ObjectID cannot be registered, because the ID is the dictionary
            // key. The message includes the schema's ObjectName when it has one, so a caller
            // adding many schemas can tell which one was rejected.
            if (schema_ref_object == null || string.IsNullOrEmpty(schema_ref_object.ObjectID))
            {
                if (schema_ref_object != null && !string.IsNullOrEmpty(schema_ref_object.ObjectName))
                    exception_message = "AddSchemaRef: The " + schema_ref_object.ObjectName + " schema ref object ID parameter cannot be null/empty";
                else
                    exception_message = "AddSchemaRef: The schema ref object ID parameter cannot be null/empty";
                throw new ArgumentException(exception_message);
            }
            # endregion Validate

            if (_schema_ref_list == null)
                _schema_ref_list = new Dictionary<string, JsonSchemaObject>();
            // Dictionary.Add throws ArgumentException when the same ObjectID is registered twice.
            // Keys match exactly, including case, so "Common.json" and "common.json" are two
            // separate entries.
            _schema_ref_list.Add(schema_ref_object.ObjectID, schema_ref_object);
        }

        # region AddSchemaRef methods
        /// <summary>
        /// A null or empty list is ignored. Schemas are added in list order, so if one fails
        /// validation or repeats an ID, the ones before it stay registered and the ones after it
        /// are not added.
        /// </summary>
        public void AddSchemaRefs(List<JsonSchemaObject> schema_ref_object_list)
        {
            if (schema_ref_object_list == null || schema_ref_object_list.Count < 1)
                return;
            foreach (JsonSchemaObject json_schema in schema_ref_object_list)
                AddSchemaRef(json_schema);
        }
        # endregion AddSchemaRef methods

        /// <summary>
        /// The text is parsed with this engine's own Deserialize, which applies the byte limit and
        /// replaces _version and _attribute_holder_object. The resulting schema must carry an "id",
        /// or the object overload throws. A parse that yields null also ends in that overload's
        /// ArgumentException, while an empty string throws a plain Exception here.
        /// </summary>
        public void AddSchemaRef(string json_schema_string) 
        {
            if (string.IsNullOrEmpty(json_schema_string))
                throw new Exception("AddSchemaRef: The Schema ref string cannot null/empty");
            AddSchemaRef(Deserialize(json_schema_string));
        }

        /// <summary>
        /// Unlike the object-list overload, this has no null or empty check, so a null list throws
        /// NullReferenceException when the loop starts. Strings are parsed and registered one at a
        /// time, so a failure partway leaves the earlier schemas registered.
        /// </summary>
        public void AddSchemaRefs(List<string> schema_string_list)
        {
            foreach (string schema_string in schema_string_list)
                AddSchemaRef(schema_string);
        }
        # endregion AddSchemaRef methods
        # region Serialize and related methods

        // The following methods are called recursively to generate the Json Schema.
        private string DoProperty(JsonSchemaObject json_schema_properties, bool start_wt_comma = true)
        {
            // Produces the "properties" block and, when any property is required, the "required"
            // array after it. start_wt_comma is true after a "type" line and false from
            // GetDepedenciesString, where the block directly follows an opening brace. For
            // properties a (required) and b, the result is a comma, "properties": {, both property
            // objects, a closing brace, then a comma and "required": ["a"].
            if (json_schema_properties == null || json_schema_properties.ObjectList == null || json_schema_properties.ObjectList.Count < 1)
                return string.Empty;
            
            string required_objects = string.Empty;
            StringBuilder prop_string = new StringBuilder();

            if (start_wt_comma)
                prop_string.Append("," + Environment.NewLine).Append("\"properties\":  {");
            else
                prop_string.Append(Environment.NewLine).Append("\"properties\":  {");
            
            // required_objects is filled by reference in the same pass that writes the property
            // texts, so the required list keeps the order of ObjectList.
            prop_string.Append(GetPropertyObject(json_schema_properties.ObjectList, ref required_objects));
            
            prop_string.Append(Environment.NewLine + "}");
           
            if (!string.IsNullOrEmpty(required_objects))
                prop_string.Append("," + Environment.NewLine).Append("\"required\": [" + required_objects + "]");
            
            return prop_string.ToString();
        }

        /// <summary>
        /// Joins each property's object text with commas and collects the names of required
        /// properties. With properties a (required), b and c (required), required_objects becomes
        /// "a", "c", with each name quoted and separated by a comma and space. Names in the
        /// required list are written as stored, without DoTokenEscape.
        /// </summary>
        private string GetPropertyObject(List<JsonSchemaObject> json_schema_object_list, ref string required_objects)
        {
            if (json_schema_object_list == null || json_schema_object_list.Count < 1)
                return string.Empty;
            string prop_string = string.Empty;
            
            foreach (JsonSchemaObject json_schema_object in json_schema_object_list)
            {
                // The comma goes before every property except the first, so nothing trails the
                // last property when DoProperty adds the closing brace.
                if (!string.IsNullOrEmpty(prop_string))
                    prop_string = prop_string + ",";
                prop_string = prop_string + GetSchemaObjectString(json_schema_object);

                if (json_schema_object.IsRequired)
                {
                    if (string.IsNullOrEmpty(required_objects))
                        required_objects = required_objects + "\"" + json_schema_object.ObjectName + "\"";
                    else
                        required_objects = required_objects + ", " + "\"" + json_schema_object.ObjectName + "\"";                       
                }
            }
            return prop_string;
        }

        /// <summary>
        /// Builds the text for one schema object and recurses into nested schemas. The header
        /// fields ($schema, id, title, description) are each written with a trailing comma, and the
        /// type-specific fields with a leading comma. The final TrimEnd removes a header comma left
        /// dangling when nothing follows it. do_name_escape is false only when GetPatternPropString
        /// calls it, so pattern keys are written as stored.
        /// </summary>
        private string GetSchemaObjectString(JsonSchemaObject json_schema_object, bool do_name_escape = true)
        {
            if (json_schema_object == null)
                return string.Empty;
            // A JsonInstanceEngine is created for each call to write the enum and default values
            // after the type fields. The enum text is appended exactly as its Serialize returns
            // it, while the default value gets its "default": key added here.
            JsonInstanceEngine ins_engine = new JsonInstanceEngine();
            StringBuilder object_string = new StringBuilder();

            // An object with no name is written as a bare brace, which makes it a value rather
            // than a key and value. The items schema that ConvertToObjects leaves nameless is
            // written this way.
            if (string.IsNullOrEmpty(json_schema_object.ObjectName))
                object_string.Append(Environment.NewLine).Append("{");
            else
            {
                if (do_name_escape)
                    object_string.Append(Environment.NewLine).Append("\"" + JsonUtility.DoTokenEscape(json_schema_object.ObjectName, true) + "\": {");
                else
                    object_string.Append(Environment.NewLine).Append("\"" + json_schema_object.ObjectName + "\": {");
            }
            
            // Any object with a version emits "$schema", not only the root, and also updates
            // _schema_version and _version. The fields therefore reflect the last versioned object
            // visited in this depth-first walk.
            if (json_schema_object.Version != JSON_VERSION.INVALID)
            {
                _schema_version = JsonUtility.GetVersionString(json_schema_object.Version);
                _version = json_schema_object.Version;
                object_string.Append(Environment.NewLine).Append("\"$schema\": \"" + _schema_version + "\",");
            }

            if (!string.IsNullOrEmpty(json_schema_object.ObjectID))
                object_string.Append(Environment.NewLine).Append("\"id\": \"" + JsonUtility.DoTokenEscape(json_schema_object.ObjectID, true) + "\",");

            if (!string.IsNullOrEmpty(json_schema_object.Title))
                object_string.Append(Environment.NewLine).Append("\"title\": \"" + JsonUtility.DoTokenEscape(json_schema_object.Title, true) + "\",");

            if (!string.IsNullOrEmpty(json_schema_object.Description))
                object_string.Append(Environment.NewLine).Append("\"description\": \"" + JsonUtility.DoTokenEscape(json_schema_object.Description, true) + "\",");

            // Type-specific fields come next. Each optional field is appended only when set, and
            // starts with a comma because the type line before it has none.
            switch (json_schema_object.ObjectType)
            {
                // String schema object.
                case JSON_TYPE.STRING:
                    object_string.Append(Environment.NewLine).Append("\"type\": \"string\"");
                    if (json_schema_object.MinimumLength != null)
                        object_string.Append("," + Environment.NewLine).Append("\"minLength\": " + json_schema_object.MinimumLength);
                    if (json_schema_object.MaximumLength != null)
                        object_string.Append("," + Environment.NewLine).Append("\"maxLength\": " + json_schema_object.MaximumLength);
                    // The pattern is written between quotes without DoTokenEscape, unlike id,
                    // title and description above, so its text appears exactly as stored.
                    if (!string.IsNullOrEmpty(json_schema_object.Pattern))
                    {
                        object_string.Append("," + Environment.NewLine).Append("\"pattern\": \"" + json_schema_object.Pattern + "\"");
                    }
                    break;
                // Number schema object.
                case JSON_TYPE.NUMBER:
                    object_string.Append(Environment.NewLine).Append("\"type\": \"number\"");
                    // Bounds are formatted with the invariant culture, so 0.5 is written as 0.5
                    // and not 0,5 under a culture with a decimal comma. ConvertToObjects reads
                    // them back with the same culture.
                    if (json_schema_object.MinimumValue != null)
                        object_string.Append("," + Environment.NewLine).Append("\"minimum\": " + Convert.ToString(json_schema_object.MinimumValue, CultureInfo.InvariantCulture));
                    if (json_schema_object.MaximumValue != null)
                        object_string.Append("," + Environment.NewLine).Append("\"maximum\": " + Convert.ToString(json_schema_object.MaximumValue, CultureInfo.InvariantCulture));

                    // The exclusive flags are written only as true; a false flag is omitted.
                    if (json_schema_object.ExclusiveMinimum)
                        object_string.Append("," + Environment.NewLine).Append("\"exclusiveMinimum\": true");
                    if (json_schema_object.ExclusiveMaximum)
                        object_string.Append("," + Environment.NewLine).Append("\"exclusiveMaximum\": true");
                    if (json_schema_object.MultipleOfValue != null)
                        object_string.Append("," + Environment.NewLine).Append("\"multipleOf\": " + Convert.ToString(json_schema_object.MultipleOfValue, CultureInfo.InvariantCulture));
                    break;
                // Integer schema object.
                case JSON_TYPE.INTEGER:
                    // Integer schemas take the same bounds and flags as NUMBER. An integer with
                    // minimum 0 and multipleOf 2 writes "minimum": 0 and "multipleOf": 2 after its
                    // type line.
                    object_string.Append("\n\"type\": \"integer\"");
                    if (json_schema_object.MinimumValue != null)
                        object_string.Append(",\n\"minimum\": " + Convert.ToString(json_schema_object.MinimumValue, CultureInfo.InvariantCulture));
                    if (json_schema_object.MaximumValue != null)
                        object_string.Append(",\n\"maximum\": " + Convert.ToString(json_schema_object.MaximumValue, CultureInfo.InvariantCulture));
                    
                    if (json_schema_object.ExclusiveMinimum)
                        object_string.Append("," + Environment.NewLine).Append("\"exclusiveMinimum\": true");
                    if (json_schema_object.ExclusiveMaximum)
                        object_string.Append("," + Environment.NewLine).Append("\"exclusiveMaximum\": true");
                    if (json_schema_object.MultipleOfValue != null)
                        object_string.Append(",\n\"multipleOf\": " + Convert.ToString(json_schema_object.MultipleOfValue, CultureInfo.InvariantCulture));
                    break;
                // Boolean schema object.
                case JSON_TYPE.BOOLEAN:
                    object_string.Append("\n\"type\": \"boolean\"");
                    break;
                // Null schema object.
                case JSON_TYPE.NULL:
                    object_string.Append(Environment.NewLine).Append("\"type\": \"null\"");
                    break;
                // Object schema object.
                case JSON_TYPE.OBJECT:
                    // The object case writes its fields in this order: properties with required,
                    // minProperties, maxProperties, additionalProperties, dependencies and
                    // patternProperties. Each helper returns text that starts with its own comma.
                    object_string.Append(Environment.NewLine).Append("\"type\": \"object\"");

                    // Check to see if there is properties at this level.
                    if (json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0)
                        object_string.Append(DoProperty(json_schema_object));
                    if (json_schema_object.MinimumProperties != null)
                        object_string.Append("," + Environment.NewLine).Append("\"minProperties\": " + json_schema_object.MinimumProperties.ToString());
                    if (json_schema_object.MaximumProperties != null)
                        object_string.Append("," + Environment.NewLine).Append("\"maxProperties\": " + json_schema_object.MaximumProperties.ToString());
                        
                    // Add additional properties.
                    if (json_schema_object.AdditionalPropertiesList != null && json_schema_object.AdditionalPropertiesList.Count > 0)
                    {
                        // A single additional-properties schema is written directly as the value.
                        // Two or more are wrapped in one pair of braces and separated by commas.
                        // With schemas named x and y the output is "additionalProperties": { "x":
                        // {...}, "y": {...} }.
                        if (json_schema_object.AdditionalPropertiesList.Count > 1)
                            object_string.Append("," + Environment.NewLine).Append("\"additionalProperties\": {");
                        else
                            object_string.Append("," + Environment.NewLine).Append("\"additionalProperties\": ");
                        
                        for (int ind = 0; ind < json_schema_object.AdditionalPropertiesList.Count; ind++)
                        {
                            if (ind > 0)
                                object_string.Append(",");
                            object_string.Append(GetSchemaObjectString(json_schema_object.AdditionalPropertiesList[ind]));
                        }
                        
                        if (json_schema_object.AdditionalPropertiesList.Count > 1)
                            object_string.Append(Environment.NewLine).Append("}");
                    }
                    // If additional properties bool is set to false.
                    else if (!json_schema_object.AdditionalPropertiesBool)
                    {
                        // false is written only when no schema list is present and the flag is
                        // off. A true flag is omitted, and ConvertToObjects treats a missing
                        // additionalProperties as true, so true survives a round trip.
                        object_string.Append("," + Environment.NewLine).Append("\"additionalProperties\": false");
                    }
                    // Get dependencies.
                    if (json_schema_object.DependenciesObject != null && json_schema_object.DependenciesObject.ObjectList != null && json_schema_object.DependenciesObject.ObjectList.Count > 0)
                        object_string.Append(GetDepedenciesString(json_schema_object.DependenciesObject));
                    // Pattern properties.
                    if (json_schema_object.PatternProperties != null && json_schema_object.PatternProperties.ObjectList != null && json_schema_object.PatternProperties.ObjectList.Count > 0)
                        object_string.Append(GetPatternPropString(json_schema_object.PatternProperties));
                    break;
                // Array schema object.
                case JSON_TYPE.ARRAY:
                    // The array case writes its fields in this order: items, minItems, maxItems,
                    // uniqueItems, then additionalItems.
                    object_string.Append(Environment.NewLine).Append("\"type\": \"array\"");
            
                    // Add items.
                    if (json_schema_object.ObjectList.Count > 1)
                        object_string.Append("," + Environment.NewLine).Append("\"items\": [");
                    else if (json_schema_object.ObjectList.Count == 1)
                        object_string.Append("," + Environment.NewLine).Append("\"items\": ");
                    
                    // One item schema is written as "items": followed by that schema. Two or more
                    // are written inside square brackets, which is the per-position form.
                    // ConvertToObjects blanks the name of a single items schema, so it appears
                    // here as a bare brace.
                    if (json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0)
                    {
                        for (int ind = 0; ind < json_schema_object.ObjectList.Count; ind++)
                        {
                          
                            if (ind > 0)
                                object_string.Append(", ");
                            object_string.Append(GetSchemaObjectString(json_schema_object.ObjectList[ind]));
                        }
                    }
        
                    if (json_schema_object.ObjectList.Count > 1)
                        object_string.Append(Environment.NewLine).Append("]");
                    if (json_schema_object.MinimumItems != null)
                        object_string.Append("," + Environment.NewLine + "\"minItems\": ").Append(json_schema_object.MinimumItems);
                    if (json_schema_object.MaximumItems != null)
                        object_string.Append("," + Environment.NewLine + "\"maxItems\": ").Append(json_schema_object.MaximumItems);
                    if (json_schema_object.UniqueItems)
                        object_string.Append("," + Environment.NewLine).Append("\"uniqueItems\": true");

                    // Add additional items.
                    if (json_schema_object.AdditionalItemsList != null && json_schema_object.AdditionalItemsList.Count > 0)
                    {
                        // This mirrors additionalProperties. One schema is the direct value,
                        // several are wrapped in braces, and false is written only when no list
                        // exists and AdditionalItemsBool is off.
                        if (json_schema_object.AdditionalItemsList.Count > 1)
                            object_string.Append("," + Environment.NewLine).Append("\"additionalItems\": {");
                        else
                            object_string.Append("," + Environment.NewLine).Append("\"additionalItems\": ");
                        
                        for (int ind = 0; ind < json_schema_object.AdditionalItemsList.Count; ind++)
                        {
                            if (ind > 0)
                                object_string.Append(",");
                          
                            object_string.Append(GetSchemaObjectString(json_schema_object.AdditionalItemsList[ind]));
                        }

                        if (json_schema_object.AdditionalItemsList.Count > 1)
                            object_string.Append(Environment.NewLine).Append("}");
                    }
                    // If additional items bool is set to false.
                    else if (!json_schema_object.AdditionalItemsBool)
                    {
                        object_string.Append("," + Environment.NewLine).Append("\"additionalItems\": false");
                    }
                    break;
                // Reference URI and constraints.
                default:
                    // Reference URI.
                    if (!string.IsNullOrEmpty(json_schema_object.SchemaReferenceUri))
                    {
                        // Schemas without a listed type carry either a reference or a combinator.
                        // The reference URI wins: when both are set, only "$ref" is written, and
                        // the URI goes between quotes without escaping.
                        object_string.Append(Environment.NewLine).Append("\"$ref\": ");
                        object_string.Append("\"" + json_schema_object.SchemaReferenceUri + "\"");
                    }
                    // Constraints.
                    else if (json_schema_object.ObjectConstraint != JSON_CONSTRAINT_TYPE.INVALID)
                    {
                        // GetMultiTypeObjectString returns an empty string when the combinator has
                        // no members. That leaves only the header comma, which TrimEnd later
                        // removes.
                        object_string.Append(GetMultiTypeObjectString(json_schema_object));
                    }
                    if (string.IsNullOrEmpty(object_string.ToString()))
                        return string.Empty;
                    break;
            }

            // Add enum.
            if (json_schema_object.EnumInstanceObject != null && json_schema_object.EnumInstanceObject.ObjectList != null && json_schema_object.EnumInstanceObject.ObjectList.Count > 0)
                object_string.Append("," + Environment.NewLine).Append(ins_engine.Serialize(json_schema_object.EnumInstanceObject));
            // Add default.
            if (json_schema_object.DefaultInstanceObject != null)
                object_string.Append("," + Environment.NewLine).Append("\"default\": " + ins_engine.Serialize(json_schema_object.DefaultInstanceObject));
            // Add defintions.
            if (json_schema_object.Definitions != null && json_schema_object.Definitions.ObjectList != null && json_schema_object.Definitions.ObjectList.Count > 0)
            {
                // A separating comma is needed unless the builder ends with the opening "{" or
                // with a header line's comma.
                if (!object_string.ToString().EndsWith("{") && !object_string.ToString().EndsWith(","))
                    object_string.Append("," + Environment.NewLine).Append("\"definitions\": {");
                else
                    object_string.Append(Environment.NewLine).Append("\"definitions\": {");
                
                // Definitions are written last, after enum and default. They appear as
                // comma-separated named schemas inside a single "definitions" object, each keyed
                // by its own ObjectName.
                for (int ind = 0; ind < json_schema_object.Definitions.ObjectList.Count; ind++)
                {
                    if (ind > 0)
                        object_string.Append(",");
                    object_string.Append(GetSchemaObjectString(json_schema_object.Definitions.ObjectList[ind]));
                }
                object_string.Append(Environment.NewLine).Append("}");
            }
            
            // TrimEnd strips every trailing comma before the closing brace is added. For a schema
            // named x with only a description and no type, reference or combinator, the builder
            // ends with the description line's comma. That comma is dropped, giving the key, an
            // opening brace, the description line and a closing brace.
            string object_construct = object_string.ToString().TrimEnd(new char[] { ',' }) + Environment.NewLine + "}"; // Remove any end comma.
            return object_construct;
        }

#region GetDependencies methods

        /// <summary>
        /// Writes the "dependencies" object in one of two shapes, chosen by DependenciesType.
        /// PROPERTY writes each entry as its name followed by an array of dependent property names,
        /// such as "a": ["b", "c"]. SCHEMA writes each entry as its name and a brace-wrapped
        /// properties block. Any other type writes just the empty wrapper with its braces. Names
        /// here are written as stored, without DoTokenEscape.
        /// </summary>
        private string GetDepedenciesString(JsonSchemaObject json_dependencies_object)
        {
            if (json_dependencies_object == null || json_dependencies_object.ObjectList == null || json_dependencies_object.ObjectList.Count < 1)
                return string.Empty;
            StringBuilder dependencies_string = new StringBuilder();
            dependencies_string.Append("," + Environment.NewLine).Append("\"dependencies\": {");

            if (json_dependencies_object.DependenciesType == JSON_DEPENDENCY_TYPE.PROPERTY)
            {
                for (int ind = 0; ind < json_dependencies_object.ObjectList.Count; ind++)
                {
                    // The comma goes before each entry after the first, so the last entry is
                    // followed directly by the closing brace.
                    if (ind > 0)
                        dependencies_string.Append("," + Environment.NewLine).Append("\"" + json_dependencies_object.ObjectList[ind].ObjectName + "\": ["); 
                    else
                        dependencies_string.Append(Environment.NewLine).Append("\"" + json_dependencies_object.ObjectList[ind].ObjectName + "\": [");

                    for (int ind1 = 0; ind1 < json_dependencies_object.ObjectList[ind].ObjectList.Count; ind1++)
                    {
                        if (ind1 > 0)
                            dependencies_string.Append(", ");
                        dependencies_string.Append("\"" + json_dependencies_object.ObjectList[ind].ObjectList[ind1].ObjectName + "\"");
                    }
                    dependencies_string.Append("]");
                }
            }
            else if (json_dependencies_object.DependenciesType == JSON_DEPENDENCY_TYPE.SCHEMA)
            {
                for (int ind = 0; ind < json_dependencies_object.ObjectList.Count; ind++)
                {
                    if (ind > 0)
                        dependencies_string.Append("," + Environment.NewLine).Append("\"" + json_dependencies_object.ObjectList[ind].ObjectName + "\": {"); 
                    else
                        dependencies_string.Append(Environment.NewLine).Append("\"" + json_dependencies_object.ObjectList[ind].ObjectName + "\": {");

                    // DoProperty is called with start_wt_comma false because the entry's opening
                    // brace comes directly before it. Any required list it produces stays inside
                    // the entry's braces.
                    dependencies_string.Append(DoProperty(json_dependencies_object.ObjectList[ind], false));
                    dependencies_string.Append(Environment.NewLine).Append("}");
                }
            }

            dependencies_string.Append(Environment.NewLine).Append("}");
            return dependencies_string.ToString();
        }
# endregion GetDependencies methods

# region GetPatternProp methods

        /// <summary>
        /// Writes each pattern property as a key and schema inside "patternProperties", separated
        /// by a comma and space. The key is the pattern held in ObjectName. With do_name_escape
        /// false the regular expression text is written without DoTokenEscape.
        /// </summary>
        private string GetPatternPropString(JsonSchemaObject json_pattern_prop_object)
        {
            if (json_pattern_prop_object == null || json_pattern_prop_object.ObjectList == null || json_pattern_prop_object.ObjectList.Count < 1)
                return string.Empty;

            StringBuilder pattern_prop_string = new StringBuilder();
            pattern_prop_string.Append("," + Environment.NewLine).Append("\"patternProperties\": {");
            for (int ind = 0; ind < json_pattern_prop_object.ObjectList.Count; ind++)
            {
                if (ind > 0)
                    pattern_prop_string.Append(", ");
                pattern_prop_string.Append(GetSchemaObjectString(json_pattern_prop_object.ObjectList[ind], false));
            }
            pattern_prop_string.Append(Environment.NewLine).Append("}");
            return pattern_prop_string.ToString();
        }
        # endregion GetPatternProp methods

#region MultiType and Constraint methods

        /// <summary>
        /// Writes the combinator keyword from GetConstraintString followed by a JSON array of the
        /// member schemas, such as "anyOf": [ {...}, {...} ]. It returns an empty string when there
        /// are no members.
        /// </summary>
        private string GetMultiTypeObjectString(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object.ObjectList == null || json_schema_object.ObjectList.Count < 1)
                return string.Empty;

            StringBuilder constraint_string = new StringBuilder();
            constraint_string.Append(Environment.NewLine).Append("\"" + GetConstraintString(json_schema_object.ObjectConstraint) + "\": [");
            for (int ind = 0; ind < json_schema_object.ObjectList.Count; ind++)
            {
                if (ind > 0)
                    constraint_string.Append(",");
                constraint_string.Append(GetSchemaObjectString(json_schema_object.ObjectList[ind]));
            }
            constraint_string.Append(Environment.NewLine).Append("]");
            return constraint_string.ToString();
        }

        /// <summary>
        /// An alternate rendering of a combinator. Under the combinator key it writes a "type" list
        /// of member type names from GetTypeString, and ARRAY and OBJECT members add no name.
        /// GetTypeString throws for a member whose type is INVALID.
        /// </summary>
        private string GetMultiTypeStringAlternate(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object.ObjectList == null || json_schema_object.ObjectList.Count < 1)
                return string.Empty;

            StringBuilder constraint_string = new StringBuilder();
            constraint_string.Append(Environment.NewLine).Append("\"" + GetConstraintString(json_schema_object.ObjectConstraint) + "\": [");
            constraint_string.Append(Environment.NewLine).Append("\"type\": [");
        
            for (int ind = 0; ind < json_schema_object.ObjectList.Count; ind++)
            {
                if (ind > 0)
                    constraint_string.Append(",");
            
                if (json_schema_object.ObjectList[ind].ObjectType == JSON_TYPE.ARRAY || json_schema_object.ObjectList[ind].ObjectType == JSON_TYPE.OBJECT)
                    continue;
                else
                    constraint_string.Append("\"" + GetTypeString(json_schema_object.ObjectList[ind].ObjectType) + "\"");
                
            }
            constraint_string.Append("]");

            constraint_string.Append(Environment.NewLine).Append("]");
            return constraint_string.ToString();
        }
        # endregion MultiType and Constraint methods
        # endregion Serialize and related methods

        # region Deserialize and related methods          

// The following methods are called recursively to generate the Json Schema object.
        private AttributeObject GetSchemaAttribute(string top_level_name, string json_schema)  
        {
            // JsonUtility.IsOldEscapeUsed picks the scanner. Both scanners return the root
            // AttributeObject or null, and both give top_level_name only to an object that opens
            // at the first character.
            if(JsonUtility.IsOldEscapeUsed(json_schema))
                return GetSchemaAttributeOld(top_level_name, json_schema);
            return GetSchemaAttributeNew(top_level_name, json_schema);
        }

        // This method is retained for backward compatibility.
        private AttributeObject GetSchemaAttributeOld(string top_level_name, string json_schema)  
        {
            // Scans the trimmed text one character at a time and tracks nesting with a stack
            // instead of recursion. Quotes have no effect in this scanner. A character counts as
            // structure unless the previous character is 0x5C or flag_esc is set.
            if (string.IsNullOrEmpty(json_schema))
                return null;
            
            // Metadata keeping ccurrent and last characters.
            char last_char = '\0';
            char curr_char = '\0';
            // Variables to keep track of various positions in the schema that will 
            // be used for deserialization.
            int start_position = 0;
            // instance_depth counts open ^ ... $ blocks. While it is above zero, structural
            // characters only move start_position, so the text inside a block is never split into
            // attributes.
            int instance_depth = 0;
            // esc_start_pos marks the ^ that opened the current block. The raw text between it and
            // the closing $ becomes one attribute's Value, under the name read before the ^.
            int esc_start_pos = 0;
            char prev_token = '\0';
            // flag_esc is set by a ^ when last_char is '{' or '}', and cleared by the next $.
            // While it is set, every structural case returns at once.
            bool flag_esc = false;
            
            // We need a temporary generic attribute holder.
            Stack<AttributeObject> temp_holder_list = new Stack<AttributeObject>();
            // This will contain the extracted key value pairs or attributes.
            string attribute = string.Empty;
            
            // Working attribute object.
            AttributeObject attribute_object = null;
            // Temporary attribute holder.
            AttributeObject temp_attribute_object = null;
            // Json object in a single line and will contain mutiple elements
            // or key value pairs.
            json_schema = json_schema.Trim();
            for (int i = 0; i < json_schema.Length; i++) 
            {            
                switch (json_schema[i]) 
                {
                    case '{':
                        # region Begin Object                        
                        if ((prev_token == 0x5C) | flag_esc)
                            break;
 
                        last_char = curr_char;
                        curr_char = '{';
                        // Check to see if within instance token.
                        if (instance_depth > 0)
                        {
                            // Check to set start value, uninitialized 
                            start_position = i;
                         }
                         else
                         {
                            if (attribute_object != null)
                                AttributeObject.PushAttribute(attribute_object, ref temp_holder_list);
                            attribute_object = new AttributeObject();

                            // Check to see if we are at current top
                            // and name it after the object.
                            if ((last_char == 0) && (i == 0))
                            {
                                // Only a brace at position 0 of the trimmed text, reached before
                                // any other mark, takes top_level_name. Every other object takes
                                // its name from the key text before its brace.
                                attribute_object.Name = top_level_name;
                            }
                            else
                            {
                                temp_attribute_object = AttributeObject.GetAttributeObject(json_schema, start_position + 1, i - start_position - 1);
                                if (temp_attribute_object != null)
                                    attribute_object.Name = temp_attribute_object.Name;                               
                            }
                            // Reset start.
                            start_position = i;
                        }
                        break;
                        # endregion Begin Object
                      
                    case ',':
                        # region Separator
                        if ((prev_token == 0x5C) | flag_esc)
                            break;
                        last_char = curr_char;
                        curr_char = '{';

                        // Check to see if within instance token.
                        if (instance_depth > 0)
                        {
                            // Check to set start value, uninitialized 
                            start_position = i;
                         }
                         else
                         {
                            // The value is extracted only when the last mark was not a closing
                            // brace or bracket. A nested object or array was already attached when
                            // it closed, and the text after it holds no further value.
                            if (last_char != '}' && last_char != ']')
                            {
                                temp_attribute_object = AttributeObject.GetAttributeObject(json_schema, start_position + 1, i - start_position - 1);
                                if (temp_attribute_object != null)
                                {
                                    // With no working object, which happens right after a nested
                                    // object or array closes, the attribute goes to the object on
                                    // top of temp_holder_list.
                                    if (attribute_object == null)
                                        temp_holder_list.Peek().AddAttribute(temp_attribute_object);
                                    else
                                        attribute_object.AddAttribute(temp_attribute_object);
                                }
                            }  
                            // Reset start.
                            start_position = i;
                        }
                        break;
                        # endregion Separator
                        
                    case '}':
                        # region End Object
                        if ((prev_token == 0x5C) | flag_esc)
                            break;
 
                        last_char = curr_char;
                        curr_char = '}';
                        // Check to see if within instance token.
                        if (instance_depth > 0)
                        {
                            // Check to set start value, uninitialized 
                            start_position = i;
                         }
                         else
                         {
                            if (last_char != '}' && last_char != ']')
                            {
                                temp_attribute_object = AttributeObject.GetAttributeObject(json_schema, start_position + 1, i - start_position - 1);
                                if (attribute_object == null)
                                    temp_holder_list.Peek().AddAttribute(temp_attribute_object);
                                else
                                    attribute_object.AddAttribute(temp_attribute_object);
                            }

                        
                            // When something is still stacked, PopAttribute receives the finished
                            // object together with the stack. When nothing is, this was the
                            // outermost object, so it is pushed and the Pop after the loop can
                            // return it. Clearing attribute_object then sends later siblings to
                            // the stacked object.
                            if (temp_holder_list.Count > 0)
                                AttributeObject.PopAttribute(attribute_object, ref temp_holder_list);
                            else
                                AttributeObject.PushAttribute(attribute_object, ref temp_holder_list);

                            attribute_object = null;

                            // Reset start.
                            start_position = i;
                        }                        
                        break;
                        # endregion End Object

                    case '[':
                        # region Begin Array                        
                        if ((prev_token == 0x5C) | flag_esc)
                            break;
 
                        last_char = curr_char;
                        curr_char = '[';
                        // Check to see if within instance token.
                        if (instance_depth > 0)
                        {
                            // Check to set start value, uninitialized 
                            start_position = i;
                         }
                         else
                         {
                            if (attribute_object != null)
                                AttributeObject.PushAttribute(attribute_object, ref temp_holder_list);
                            attribute_object = new AttributeObject();

                            // Check to see if the array is part of other object.
                            attribute = AttributeObject.GetAttributeString(json_schema, start_position + 1, i - start_position - 1);
                            // The array's name comes from the text before '['. For "items": [ the
                            // text "items": is cut at the first colon, trimmed of spaces, then
                            // stripped of quotes, giving items. When GetAttributeString gives null
                            // or empty, the name stays unset.
                            if (! string.IsNullOrEmpty(attribute))
                            {
                                attribute = attribute.Trim(Environment.NewLine.ToCharArray());
                                attribute = attribute.Split(new char[]{':'})[0].Trim().Trim(new char[]{'\"'});
                                attribute_object.Name = attribute;
                            }
                            // Reset start.
                            start_position = i;
                        }
                        break;
                        # endregion Begin Array
                        
                    case ']':
                        # region End Array
                        if ((prev_token == 0x5C) | flag_esc)
                            break;
 
                        last_char = curr_char;
                        curr_char = ']';
                        // Check to see if within instance token.
                        if (instance_depth > 0)
                        {
                            // Check to set start value, uninitialized 
                            start_position = i;
                         }
                         else
                         {
                            if (last_char != ']')
                            {
                                temp_attribute_object = AttributeObject.GetAttributeObject(json_schema, start_position + 1, i - start_position - 1);
                                if (attribute_object == null)
                                    temp_holder_list.Peek().AddAttribute(temp_attribute_object);
                                else
                                    attribute_object.AddAttribute(temp_attribute_object);
                            }

                        
                            if (temp_holder_list.Count > 0)
                                AttributeObject.PopAttribute(attribute_object, ref temp_holder_list);
                            else
                                AttributeObject.PushAttribute(attribute_object, ref temp_holder_list);

                            attribute_object = null;

                            // Reset start.
                            start_position = i;
                        }
                        break;
                        # endregion End Array  

                    // A ^ checks last_char, the mark before the latest one; a comma records '{',
                    // so a ^ soon after a comma counts too. When last_char is '{' or '}' the ^
                    // only sets flag_esc. Otherwise, outside a block, it reads a name the way '['
                    // does and opens a block.
                    case '^':
                        # region Instance Section Demarc
                        // Check to see if this is a escape character in token.
                        if ((prev_token == 0x5C) | flag_esc)
                            break;

                        if ((last_char == '{') || (last_char == '}'))
                            flag_esc = true;
                        // If check to see if there is an instance block starting.
                        else
                        {
                            last_char = curr_char;
                            curr_char = '^';
                            
                            // Check to see if within instance token.
                            if (instance_depth > 0)
                            {
                                // Check to set start value, uninitialized 
                                start_position = i;
                            }
                            else
                            {
                                // Extract attribute name.
                                attribute = AttributeObject.GetAttributeString(json_schema, start_position + 1, i - start_position - 1);
                                attribute = attribute.Trim(Environment.NewLine.ToCharArray());
                                attribute = attribute.Split(new char[]{':'})[0].Trim().Trim(new char[]{'\"'});
                                // Increment depth.
                                instance_depth++;
                                // Set start values.
                                esc_start_pos = i;
                                start_position = i;
                            }
                        }
                        break;
                        # endregion Instance Section Demarc
                        
                    // A $ first clears flag_esc if it is set. Otherwise it closes an open block:
                    // the raw text since esc_start_pos becomes the Value of a new attribute, named
                    // from the text before ^ and added to the working object. An empty name or
                    // value adds nothing, but the block still closes.
                    case '$':
                        # region Instance Section end
                        // Check to see if this is a escape character in token.
                        if ((prev_token == 0x5C))
                            break;
                        if (flag_esc)
                            flag_esc = false;
                        else
                        {
                            last_char = curr_char;
                            curr_char = '$';
                        
                            // Check to see if within instance section.
                            if (instance_depth < 1)
                                break;
                            // Get the value of the instance token.
                            string json_escapevalue = AttributeObject.GetAttributeString(json_schema, esc_start_pos + 1, i - esc_start_pos - 1);
                            
                            // Add attribute to object.
                            if ((! string.IsNullOrEmpty(attribute)) && (! string.IsNullOrEmpty(json_escapevalue)))
                            {
                                temp_attribute_object = new AttributeObject();
                                temp_attribute_object.Name = attribute;
                                temp_attribute_object.Value = json_escapevalue;
                                attribute_object.AddAttribute(temp_attribute_object);
                            }

                            // Decriment depth.
                            instance_depth--;
                            // Set end value at current positon.
                            start_position = i;
                        }
                        break;
                        # endregion Instance Section end                               
                }
                // prev_token is updated after every character, ordinary text included, so the 0x5C
                // test always looks at the character immediately before the current one.
                prev_token = json_schema[i];
            }   
           
            // A well-formed input ends with the root alone on the stack, pushed by its closing
            // mark. If nothing was pushed, null is returned, and Deserialize then returns null as
            // well.
            if (temp_holder_list.Count > 0)
                return temp_holder_list.Pop();
            return null;
        }

        // This method is the new way of deserializing the object.
        private AttributeObject GetSchemaAttributeNew(string top_level_name, string json_schema)  
        {
            // Uses the same stack-based scan as GetSchemaAttributeOld, with two differences.
            // Quotes toggle flag_esc, so braces, brackets and commas inside string values are
            // skipped. A ^ after an object boundary sets flag_obj, which pauses both structure and
            // quote tracking until the next $.
            if (string.IsNullOrEmpty(json_schema))
                return null;
            
            // Metadata keeping ccurrent and last characters.
            char last_char = '\0';
            // curr_char is the last structural mark seen and last_char the one before it. A comma
            // is recorded as '{', so a following ',' or '}' sees '{' and extracts the pending key
            // and value. A preceding '}' or ']' means that value was a nested object or array that
            // is already attached.
            char curr_char = '\0';
            // Variables to keep track of various positions in the schema that will 
            // be used for deserialization.
            int start_position = 0;
            int instance_depth = 0;
            int esc_start_pos = 0;
            char prev_token = '\0';
            // flag_obj is set by a ^ when last_char is '{' or '}', and cleared by the next $ that
            // is outside quotes. While it is set, every structural case and the quote case do
            // nothing.
            bool flag_obj = false;
            // flag_esc is true between an opening and a closing quote, and it blocks every
            // structural case as well as ^ and $.
            bool flag_esc = false;
            
            // We need a temporary generic attribute holder.
            Stack<AttributeObject> temp_holder_list = new Stack<AttributeObject>();
            // This will contain the extracted key value pairs or attributes.
            string attribute = string.Empty;
            
            // Working attribute object.
            AttributeObject attribute_object = null;
            // Temporary attribute holder.
            AttributeObject temp_attribute_object = null;
            // Json object in a single line and will contain mutiple elements
            // or key value pairs.
            json_schema = json_schema.Trim();
            // For {"a": 1, "b": 2}, the brace at 0 creates the root named top_level_name. The
            // comma hands the text "a": 1 to GetAttributeObject and adds the result. The closing
            // brace adds "b": 2, then pushes the root onto the empty stack so that it is popped
            // and returned after the loop.
            for (int i = 0; i < json_schema.Length; i++) 
            {            
                switch (json_schema[i]) 
                {
                    case '{':
                        # region Begin Object                        
                        if (flag_esc || flag_obj)
                            break;
                        // Metadata keeping ccurrent and last characters.
                        last_char = curr_char;
                        curr_char = '{';
                        // Check to see if within instance token.
                        if (instance_depth > 0)
                        {
                            // Check to set start value, uninitialized 
                            start_position = i;
                         }
                         else
                         {
                            // Opening a nested object pushes the working object onto
                            // temp_holder_list, so it can take further attributes once the nested
                            // one closes, and the new object becomes the working one. '[' does the
                            // same below, so objects and arrays share one stack.
                            if (attribute_object != null)
                                AttributeObject.PushAttribute(attribute_object, ref temp_holder_list);
                            attribute_object = new AttributeObject();

                            // Check to see if we are at current top
                            // and name it after the object.
                            if ((last_char == 0) && (i == 0))
                                attribute_object.Name = top_level_name;
                            else
                            {
                                // The name comes from GetAttributeObject applied to the text
                                // between the previous mark and this brace, such as the key text
                                // "p": before a nested object. If that returns null, the object
                                // stays unnamed.
                                temp_attribute_object = AttributeObject.GetAttributeObject(json_schema, start_position + 1, i - start_position - 1);
                                if (temp_attribute_object != null)
                                    attribute_object.Name = temp_attribute_object.Name;                               
                            }
                            // Reset start.
                            start_position = i;
                        }
                        break;
                        # endregion Begin Object
                      
                    case ',':
                        # region Separator
                        if (flag_esc || flag_obj)
                            break;
                        last_char = curr_char;
                        curr_char = '{';

                        // Check to see if within instance token.
                        if (instance_depth > 0)
                        {
                            // Check to set start value, uninitialized 
                            start_position = i;
                        }
                        else
                        {
                            // A comma right after '}' or ']' extracts nothing, because only the
                            // gap after that closing mark lies before it. After any other mark,
                            // the pending text is one key and value.
                            if (last_char != '}' && last_char != ']')
                            {
                                temp_attribute_object = AttributeObject.GetAttributeObject(json_schema, start_position + 1, i - start_position - 1);
                                if (temp_attribute_object != null)
                                {
                                    if (attribute_object == null)
                                        temp_holder_list.Peek().AddAttribute(temp_attribute_object);
                                    else
                                        attribute_object.AddAttribute(temp_attribute_object);
                                }
                            }  
                            // Reset start.
                            start_position = i;
                        }
                        break;
                        # endregion Separator
                        
                    case '}':
                        # region End Object
                        if (flag_esc || flag_obj)
                            break;
 
                        last_char = curr_char;
                        curr_char = '}';
                        // Check to see if within instance token.
                        if (instance_depth > 0)
                        {
                            // Check to set start value, uninitialized 
                            start_position = i;
                         }
                         else
                         {
                            if (last_char != '}' && last_char != ']')
                            {
                                temp_attribute_object = AttributeObject.GetAttributeObject(json_schema, start_position + 1, i - start_position - 1);
                                if (attribute_object == null)
                                    temp_holder_list.Peek().AddAttribute(temp_attribute_object);
                                else
                                    attribute_object.AddAttribute(temp_attribute_object);
                            }

                        
                            if (temp_holder_list.Count > 0)
                                AttributeObject.PopAttribute(attribute_object, ref temp_holder_list);
                            else
                                AttributeObject.PushAttribute(attribute_object, ref temp_holder_list);

                            attribute_object = null;

                            // Reset start.
                            start_position = i;
                        }                        
                        break;
                        # endregion End Object

                    case '[':
                        # region Begin Array                        
                        if (flag_esc || flag_obj)
                            break;
                        last_char = curr_char;
                        curr_char = '[';
                        // Check to see if within instance token.
                        if (instance_depth > 0)
                        {
                            // Check to set start value, uninitialized 
                            start_position = i;
                         }
                         else
                         {
                            if (attribute_object != null)
                                AttributeObject.PushAttribute(attribute_object, ref temp_holder_list);
                            attribute_object = new AttributeObject();

                            // Check to see if the array is part of other object.
                            attribute = AttributeObject.GetAttributeString(json_schema, start_position + 1, i - start_position - 1);
                            // For an array that follows a comma with no key, the slice is
                            // whitespace. The newline trim, split and space trim then leave an
                            // empty name.
                            if (! string.IsNullOrEmpty(attribute))
                            {
                                attribute = attribute.Trim(Environment.NewLine.ToCharArray());
                                attribute = attribute.Split(new char[]{':'})[0].Trim().Trim(new char[]{'\"'});
                                attribute_object.Name = attribute;
                            }
                            // Reset start.
                            start_position = i;
                        }
                        break;
                        # endregion Begin Array
                        
                    case ']':
                        # region End Array
                        if (flag_esc || flag_obj)
                            break;
 
                        last_char = curr_char;
                        curr_char = ']';
                        // Check to see if within instance token.
                        if (instance_depth > 0)
                        {
                            // Check to set start value, uninitialized 
                            start_position = i;
                         }
                         else
                         {
                            // Only a directly preceding ']' skips extraction here. After an array
                            // of objects, the text between the last '}' and the ']' is still
                            // handed to GetAttributeObject.
                            if (last_char != ']')
                            {
                                temp_attribute_object = AttributeObject.GetAttributeObject(json_schema, start_position + 1, i - start_position - 1);
                                if (attribute_object == null)
                                    temp_holder_list.Peek().AddAttribute(temp_attribute_object);
                                else
                                    attribute_object.AddAttribute(temp_attribute_object);
                            }

                        
                            if (temp_holder_list.Count > 0)
                                AttributeObject.PopAttribute(attribute_object, ref temp_holder_list);
                            else
                                AttributeObject.PushAttribute(attribute_object, ref temp_holder_list);

                            attribute_object = null;

                            // Reset start.
                            start_position = i;
                        }
                        break;
                        # endregion End Array  

                    case '^':
                        # region Instance Section Demarc
                        // Check to see if this is a escape character in token.
                        if (flag_esc || flag_obj)
                            break;

                        // When last_char is '{' or '}', the ^ sets flag_obj and opens no block.
                        // Otherwise, outside a block, it reads the name before it, cut at the
                        // first colon and stripped of quotes, and opens a block. Inside a block,
                        // another ^ only moves start_position and does not raise instance_depth.
                        if ((last_char == '{') || (last_char == '}'))
                            flag_obj = true;
                        // If check to see if there is an instance block starting.
                        else
                        {
                            last_char = curr_char;
                            curr_char = '^';
                            
                            // Check to see if within instance token.
                            if (instance_depth > 0)
                            {
                                // Check to set start value, uninitialized 
                                start_position = i;
                            }
                            else
                            {
                                // Extract attribute name.
                                attribute = AttributeObject.GetAttributeString(json_schema, start_position + 1, i - start_position - 1);
                                attribute = attribute.Trim(Environment.NewLine.ToCharArray());
                                attribute = attribute.Split(new char[]{':'})[0].Trim().Trim(new char[]{'\"'});
                                // Increment depth.
                                instance_depth++;
                                // Set start values.
                                esc_start_pos = i;
                                start_position = i;
                            }
                        }
                        break;
                        # endregion Instance Section Demarc
                        
                    case '$':
                        # region Instance Section end
                        // Check to see if this is a escape character in token.
                        if (flag_esc)
                            break;
                        // A $ inside a quoted string is ignored. Otherwise it first ends a
                        // flag_obj stretch, and only a $ with flag_obj clear can close an instance
                        // block. The value is measured from esc_start_pos, not start_position, so
                        // marks that moved start_position inside the block do not shorten it.
                        if (flag_obj)
                            flag_obj = false;
                        else
                        {
                            last_char = curr_char;
                            curr_char = '$';
                        
                            // Check to see if within instance section.
                            if (instance_depth < 1)
                                break;
                            // Get the value of the instance token.
                            string json_escapevalue = AttributeObject.GetAttributeString(json_schema, esc_start_pos + 1, i - esc_start_pos - 1);
                            
                            // Add attribute to object.
                            if ((! string.IsNullOrEmpty(attribute)) && (! string.IsNullOrEmpty(json_escapevalue)))
                            {
                                temp_attribute_object = new AttributeObject();
                                temp_attribute_object.Name = attribute;
                                temp_attribute_object.Value = json_escapevalue;
                                attribute_object.AddAttribute(temp_attribute_object);
                            }

                            // Decriment depth.
                            instance_depth--;
                            // Set end value at current positon.
                            start_position = i;
                        }
                        break;
                        # endregion Instance Section end   
                        
                    // Toggles whether the scan is inside a quoted string. A quote preceded by a
                    // backslash that is not itself escaped does not toggle it, and while an
                    // instance block is open (flag_obj) quotes are ignored. The structural cases
                    // above break early while either flag is set, so braces, brackets, commas and
                    // markers inside string values are not taken as structure.
                    case '\"':
                    # region flag_esc
                    {
                        // For the value "a\"b", the inner quote follows a backslash and does not
                        // toggle, so flag_esc stays set until the final quote. For "x\\", the
                        // second backslash resets prev_token, so the closing quote turns flag_esc
                        // off.
                        if (flag_esc && prev_token != '\\' && !flag_obj)
                            flag_esc = false;
                        else if (!flag_esc && prev_token != '\\' && !flag_obj)
                            flag_esc = true;
                        break;
                    }
                    # endregion flag_esc
                }
                // The second backslash of an escaped pair escapes nothing after it.
                prev_token = (json_schema[i] == '\\' && prev_token == '\\') ? '\0' : json_schema[i];
            }   
           
            if (temp_holder_list.Count > 0)
                return temp_holder_list.Pop();
            return null;
        }

        // This method converts the attribute object to JsonSchemaObject.
        private JsonSchemaObject ConvertToObjects(AttributeObject attribute_object)
        {
            // Builds one JsonSchemaObject from an attribute node, recursing into items,
            // properties, combinators, references and definitions. The "type" attribute picks the
            // branch; a missing or unknown type leads to the combinator and $ref checks. Title,
            // default, enum and definitions are applied after the branch, so they apply to every
            // kind of schema. A node without attributes gives null.
            if (attribute_object == null || attribute_object.ObjectList == null || attribute_object.ObjectList.Count < 1)
                return null;
            JsonSchemaObject json_schema_object = null;
            JsonSchemaObject temp_json_schema_object = null;
            AttributeObject temp_attribute_object = null;
            JsonInstanceObject json_instance_object = null;
            JsonInstanceObject json_instance_default_object = null;
            
            string value;
            double? max_value = null;
            double? min_value = null;
            double? mult_of_value = null;
            long ln_value = 0L;
            // Extract object type and name.
            JSON_TYPE object_type = GetTypeObject(AttributeObject.GetAttributeValue("type", attribute_object.ObjectList));
            // Name, description, id and title pass through JsonUtility.RemoveTokenEscape. The
            // pattern and $ref values read further on do not.
            string object_name = JsonUtility.RemoveTokenEscape(attribute_object.Name, true);
            string description = JsonUtility.RemoveTokenEscape(AttributeObject.GetAttributeValue("description", attribute_object.ObjectList), true);
            string id = JsonUtility.RemoveTokenEscape(AttributeObject.GetAttributeValue("id", attribute_object.ObjectList), true);
            string title = JsonUtility.RemoveTokenEscape(AttributeObject.GetAttributeValue("title", attribute_object.ObjectList), true);
            // enum, default and definitions are looked up here but used only after the type
            // branch, once json_schema_object exists.
            AttributeObject enum_list = AttributeObject.GetAttributeObject("enum", attribute_object.ObjectList);
            AttributeObject default_list = AttributeObject.GetAttributeObject("default", attribute_object.ObjectList);
            AttributeObject definitions = AttributeObject.GetAttributeObject("definitions", attribute_object.ObjectList);

            switch (object_type)
            {
                case JSON_TYPE.ARRAY:
                {
                    value = AttributeObject.GetAttributeValue("minItems", attribute_object.ObjectList);
                    string value1 = AttributeObject.GetAttributeValue("maxItems", attribute_object.ObjectList);
                    long? min_items = null;
                    long? max_items =  null;
                    // minItems and maxItems use long.TryParse. "2" gives 2, while text that is not
                    // a whole number, such as "2.5", leaves the bound null.
                    if (!long.TryParse(value1, out ln_value))
                        max_items = null;
                    else
                        max_items = ln_value;
                    if (!long.TryParse(value, out ln_value))
                        min_items = null;
                    else
                        min_items = ln_value;
                    bool unique = false;
                    // uniqueItems is read only when present; otherwise it stays false.
                    if (AttributeObject.IsAttributeExist("uniqueItems", attribute_object.ObjectList))
                        unique = JsonUtility.GetBooleanObject(AttributeObject.GetAttributeValue("uniqueItems", attribute_object.ObjectList));

                    // Get Additional Items.
                    AttributeObject additional_items_attrib = AttributeObject.GetAttributeObject("additionalItems", attribute_object.ObjectList);
                    if (additional_items_attrib != null)
                    {
                        // additionalItems has three forms. A node with children is a schema: it is
                        // converted whole when it has type, a combinator or $ref, otherwise each
                        // child is converted, and only the first result is kept. A node with a
                        // plain value is a boolean flag, and no node at all means true. A node
                        // with neither children nor a value leaves json_schema_object null, so the
                        // array converts to null.
                        if (additional_items_attrib.ObjectList != null && additional_items_attrib.ObjectList.Count > 0)
                        {
                            List<JsonSchemaObject> additional_item_list = new List<JsonSchemaObject>();
                            if (AttributeObject.IsAttributeExist("type", additional_items_attrib.ObjectList) 
                                || JsonUtility.IsConstraintExist(additional_items_attrib)
                                || AttributeObject.IsAttributeExist("$ref", additional_items_attrib.ObjectList))
                            {
                                temp_json_schema_object = ConvertToObjects(additional_items_attrib);
                                if (temp_json_schema_object != null)
                                    additional_item_list.Add(temp_json_schema_object);
                            }
                            else
                            {
                                foreach (AttributeObject json_atrib_obj in additional_items_attrib.ObjectList)
                                {
                                    temp_json_schema_object = ConvertToObjects(json_atrib_obj);
                                    if (temp_json_schema_object != null)
                                        additional_item_list.Add(temp_json_schema_object);
                                }
                            }
                            JsonSchemaObject additional_item_obj = null;
                            if (additional_item_list != null && additional_item_list.Count > 0)
                                additional_item_obj = additional_item_list[0];
                            json_schema_object = new JsonSchemaObject(object_name, min_items, 
                                                        max_items, unique, additional_item_obj, description);
                        }
                        // If additional items bool is set.
                        else if (!string.IsNullOrEmpty(additional_items_attrib.Value))
                        {
                            bool additional_items_flag = JsonUtility.GetBooleanObject(additional_items_attrib.Value);
                            json_schema_object = new JsonSchemaObject(object_name, min_items, 
                                                        max_items, unique, additional_items_flag, description);
                        }
                    }
                    else
                        json_schema_object = new JsonSchemaObject(object_name, min_items, 
                                                        max_items, unique, true, description);

                    if (json_schema_object == null)
                        return null;

                    json_schema_object.ObjectID = id;

                    AttributeObject attrib_items = AttributeObject.GetAttributeObject("items", attribute_object.ObjectList);
                    if (attrib_items != null && attrib_items.ObjectList != null && attrib_items.ObjectList.Count > 0)
                    {
                        // An items node with type, a combinator or $ref is one schema for every
                        // element. Its name is cleared so that it serializes as a bare object.
                        // Otherwise each child is a separate schema for its position, converted in
                        // order.
                        if (AttributeObject.IsAttributeExist("type", attrib_items.ObjectList) 
                                || JsonUtility.IsConstraintExist(attrib_items)
                                || AttributeObject.IsAttributeExist("$ref", attrib_items.ObjectList))
                        {
                            attrib_items.Name = string.Empty;
                            temp_json_schema_object = ConvertToObjects(attrib_items);
                            if (temp_json_schema_object != null)
                                json_schema_object.AddObject(temp_json_schema_object);
                        }
                        else
                        {
                            foreach (AttributeObject json_atrib_obj in attrib_items.ObjectList)
                            {
                                temp_json_schema_object = ConvertToObjects(json_atrib_obj);
                                if (temp_json_schema_object != null)
                                    json_schema_object.AddObject(temp_json_schema_object);
                            }
                        }
                    }
                    break;
                }
                case JSON_TYPE.BOOLEAN:
                {
                    json_schema_object = new JsonSchemaObject(object_name, object_type, description);
                    if (json_schema_object == null)
                        return null;
                    json_schema_object.ObjectID = id;
                    break;
                }
                case JSON_TYPE.INTEGER:
                {
                    value = AttributeObject.GetAttributeValue("minimum", attribute_object.ObjectList);
                    string value1 = AttributeObject.GetAttributeValue("maximum", attribute_object.ObjectList);
                    string value2 = AttributeObject.GetAttributeValue("multipleOf", attribute_object.ObjectList);
                    ln_value = 0L;
                    double db_value = 0;
                    max_value = null;
                    min_value = null;
                    mult_of_value = null;
                    // minimum, maximum and multipleOf are parsed as double with NumberStyles.Float
                    // and the invariant culture. "1e3" gives 1000 and "0.5" gives 0.5, while "1,5"
                    // fails and leaves the value null.
                    if (! double.TryParse(value1, NumberStyles.Float, CultureInfo.InvariantCulture, out db_value))
                        max_value = null;
                    else
                        max_value = db_value;
                    if (! double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out db_value))
                        min_value = null;
                    else
                        min_value = db_value;
                    if (! double.TryParse(value2, NumberStyles.Float, CultureInfo.InvariantCulture, out db_value))
                        mult_of_value = null;
                    else
                        mult_of_value = db_value;
                    json_schema_object = new JsonSchemaObject(object_name, object_type, min_value, max_value, mult_of_value, description);
                    if (json_schema_object == null)
                        return null;
                    json_schema_object.ObjectID = id;
                    json_schema_object.ExclusiveMaximum = JsonUtility.GetBooleanObject(AttributeObject.GetAttributeValue("exclusiveMaximum", attribute_object.ObjectList));
                    json_schema_object.ExclusiveMinimum = JsonUtility.GetBooleanObject(AttributeObject.GetAttributeValue("exclusiveMinimum", attribute_object.ObjectList));
                    
                    break;
                }
                // Parsed exactly like INTEGER, including the exclusive flags; only the object_type
                // passed to the constructor differs.
                case JSON_TYPE.NUMBER:
                {
                    value = AttributeObject.GetAttributeValue("minimum", attribute_object.ObjectList);
                    string value1 = AttributeObject.GetAttributeValue("maximum", attribute_object.ObjectList);
                    string value2 = AttributeObject.GetAttributeValue("multipleOf", attribute_object.ObjectList);
                    ln_value = 0L;
                    double db_value = 0;
                    max_value = null;
                    min_value = null;
                    mult_of_value = null;
                    if (! double.TryParse(value1, NumberStyles.Float, CultureInfo.InvariantCulture, out db_value))
                        max_value = null;
                    else
                        max_value = db_value;
                    if (! double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out db_value))
                        min_value = null;
                    else
                        min_value = db_value;
                    if (! double.TryParse(value2, NumberStyles.Float, CultureInfo.InvariantCulture, out db_value))
                        mult_of_value = null;
                    else
                        mult_of_value = db_value;
                    json_schema_object = new JsonSchemaObject(object_name, object_type, min_value, max_value, mult_of_value, description);
                    if (json_schema_object == null)
                        return null;
                    json_schema_object.ObjectID = id;
                    json_schema_object.ExclusiveMaximum = JsonUtility.GetBooleanObject(AttributeObject.GetAttributeValue("exclusiveMaximum", attribute_object.ObjectList));
                    json_schema_object.ExclusiveMinimum = JsonUtility.GetBooleanObject(AttributeObject.GetAttributeValue("exclusiveMinimum", attribute_object.ObjectList));
                    break;
                }
                case JSON_TYPE.NULL:
                {
                    json_schema_object = new JsonSchemaObject(object_name, object_type, description);
                    json_schema_object.ObjectID = id;
                    break;
                }
                case JSON_TYPE.OBJECT:
                {
                    long? min_prop = null;
                    long? max_prop =  null;
                
                    // The root of a versioned document, named "TopLevel" by Deserialize, is built
                    // from $schema, title, description and id. It skips minProperties,
                    // maxProperties and additionalProperties, while properties, dependencies and
                    // pattern properties below still apply. A nested object whose name is TopLevel
                    // takes the same path.
                    if (object_name.Equals("TopLevel"))
                    {
                        string schema_value = AttributeObject.GetAttributeValue("$schema", attribute_object.ObjectList);
                        json_schema_object = new JsonSchemaObject(JsonUtility.GetJsonVersion(schema_value), 
                                                    title, description, id);
                    }
                    else
                    {
                        value = AttributeObject.GetAttributeValue("minProperties", attribute_object.ObjectList);
                        string value1 = AttributeObject.GetAttributeValue("maxProperties", attribute_object.ObjectList);
                        
                        if (!long.TryParse(value1, out ln_value))
                            max_prop = null;
                        else
                            max_prop = ln_value;
                        if (!long.TryParse(value, out ln_value))
                            min_prop = null;
                        else
                            min_prop = ln_value;
                        // Get Additional Items.
                        AttributeObject additional_prop_attrib = AttributeObject.GetAttributeObject("additionalProperties", attribute_object.ObjectList);
                        // Uses the same three forms as additionalItems: a schema node whose first
                        // converted schema is kept, a plain boolean value, or no node, meaning
                        // true. A node with neither children nor a value leaves the object null,
                        // and the method returns null.
                        if (additional_prop_attrib != null)
                        {
                            if (additional_prop_attrib.ObjectList != null && additional_prop_attrib.ObjectList.Count > 0)
                            {
                                List<JsonSchemaObject> additional_prop_list = new List<JsonSchemaObject>();
                                if (AttributeObject.IsAttributeExist("type", additional_prop_attrib.ObjectList) 
                                        || JsonUtility.IsConstraintExist(additional_prop_attrib)
                                        || AttributeObject.IsAttributeExist("$ref", additional_prop_attrib.ObjectList))
                                {
                                    temp_json_schema_object = ConvertToObjects(additional_prop_attrib);
                                    if (temp_json_schema_object != null)
                                        additional_prop_list.Add(temp_json_schema_object);
                                }
                                else
                                {
                                    foreach (AttributeObject json_atrib_obj in additional_prop_attrib.ObjectList)
                                    {
                                        temp_json_schema_object = ConvertToObjects(json_atrib_obj);
                                        if (temp_json_schema_object != null)
                                            additional_prop_list.Add(temp_json_schema_object);
                                    }
                                }
                                JsonSchemaObject additional_prop = null;
                                if (additional_prop_list != null && additional_prop_list.Count > 0)
                                    additional_prop = additional_prop_list[0];
                                json_schema_object = new JsonSchemaObject(object_name,
                                                            min_prop, max_prop, additional_prop, description);
                            }
                            // If additional items bool is set.
                            else if (!string.IsNullOrEmpty(additional_prop_attrib.Value))
                            {
                                bool additional_prop_flag = JsonUtility.GetBooleanObject(additional_prop_attrib.Value);
                                json_schema_object = new JsonSchemaObject(object_name,
                                                            min_prop, max_prop, additional_prop_flag, description);
                            }
                        }
                        else
                            json_schema_object = new JsonSchemaObject(object_name, 
                                                            min_prop, max_prop, true, description);
                    }

                    if (json_schema_object == null)
                        return null;
                    
                    json_schema_object.ObjectID = id;
                    
                    // Properties are added before dependencies are read, because PROPERTY
                    // dependencies look up their names in this object with FindSchemaObjectByName.
                    // A name without a matching property is dropped from its dependency.
                    json_schema_object.AddObjects(GetPropertySchema(attribute_object));

                    // Get depedencies
		            temp_attribute_object = AttributeObject.GetAttributeObject("dependencies", attribute_object.ObjectList);
		            if (temp_attribute_object != null && temp_attribute_object.ObjectList != null && temp_attribute_object.ObjectList.Count > 0)
		            {
			            JSON_DEPENDENCY_TYPE dependency_type = JSON_DEPENDENCY_TYPE.INVALID;
			            List<JsonSchemaObject> depend_object_list = new List<JsonSchemaObject>();
			            List<JsonSchemaObject> depend_list = new List<JsonSchemaObject>();
			            JsonSchemaObject temp_depend_object = null;

			            foreach(AttributeObject json_attrib_obj in temp_attribute_object.ObjectList)
			            {
				            // The dependency kind is decided once, from the first entry. If that
				            // entry contains "properties", every entry is read as a SCHEMA
				            // dependency; otherwise every entry is a PROPERTY dependency listing
				            // names.
				            if (dependency_type == JSON_DEPENDENCY_TYPE.INVALID)
                            {
                                if (AttributeObject.IsAttributeExist("properties", json_attrib_obj.ObjectList))
                                    dependency_type = JSON_DEPENDENCY_TYPE.SCHEMA;
                                else
					                dependency_type = JSON_DEPENDENCY_TYPE.PROPERTY;
                            }

				            if (dependency_type == JSON_DEPENDENCY_TYPE.SCHEMA)
				            {
                                // Parse the properties object.
					            depend_list = GetPropertySchema(json_attrib_obj);				
				            }
				            else if (dependency_type == JSON_DEPENDENCY_TYPE.PROPERTY)
				            {
                                // Arrary property behavior
					            foreach (AttributeObject json_string_depend in json_attrib_obj.ObjectList)
					            {
                                    // Get the object from the disctionary.
						            temp_json_schema_object = JsonSchemaObject.FindSchemaObjectByName(json_string_depend.Value, json_schema_object);
						            // If exists add it to our dependency list of objects.
						            if (temp_json_schema_object != null)
							            depend_list.Add(temp_json_schema_object);
					            }
				            }
				            // Each dependency is stored as an INVALID-typed holder named after the
				            // dependency key and built together with its list of schemas.
				            temp_depend_object = new JsonSchemaObject(
                                                new JsonSchemaObject(json_attrib_obj.Name, JSON_TYPE.INVALID, 
                                                            string.Empty, false), depend_list);
				            depend_object_list.Add(temp_depend_object);
				            depend_list.Clear();
			            }
			            if (dependency_type != JSON_DEPENDENCY_TYPE.INVALID && depend_object_list != null && depend_object_list.Count > 0)
				            json_schema_object.AddDependencies(dependency_type, depend_object_list);
		            }

		            // Get pattern properties.
		            temp_attribute_object = AttributeObject.GetAttributeObject("patternProperties", attribute_object.ObjectList);
		            if (temp_attribute_object != null && temp_attribute_object.ObjectList != null && temp_attribute_object.ObjectList.Count > 0)
		            {		
			            // Each pattern property converts like any other schema, and its name, the
			            // pattern text, is also passed to AddPatternProperty.
			            foreach(AttributeObject json_attrib_obj in temp_attribute_object.ObjectList)
			            {
				            temp_json_schema_object = ConvertToObjects(json_attrib_obj);
				            if (temp_json_schema_object != null)
					            json_schema_object.AddPatternProperty(temp_json_schema_object, temp_json_schema_object.ObjectName);                      
			            }
		            }                  
                    break;
                }
                case JSON_TYPE.STRING:
                {
                    ln_value = 0L;
                    value = AttributeObject.GetAttributeValue("minLength", attribute_object.ObjectList);
                    string value1 = AttributeObject.GetAttributeValue("maxLength", attribute_object.ObjectList);
                    long? min_len = null;
                    long? max_len =  null;
                    

                    // minLength and maxLength follow the same whole-number rule as minItems. The
                    // pattern is kept as read.
                    if (!long.TryParse(value1, out ln_value))
                        max_len = null;
                    else
                        max_len = ln_value;
                    if (!long.TryParse(value, out ln_value))
                        min_len = null;
                    else
                        min_len = ln_value;

                    string pattern = AttributeObject.GetAttributeValue("pattern", attribute_object.ObjectList);

                    json_schema_object = new JsonSchemaObject(object_name, min_len, max_len, pattern, description);
                    if (json_schema_object == null)
                        return null;
                    json_schema_object.ObjectID = id;
                    break;
                }
                // With no recognised type, a combinator is checked before $ref, so a node holding
                // both becomes a combinator. A node with neither gives null.
                default:
                {
                    // MultiType and Constraint Types are handled.
                    if (JsonUtility.IsConstraintExist(attribute_object))
                        json_schema_object = GetConstraintObject(attribute_object, description, id);
                    else if (AttributeObject.IsAttributeExist("$ref", attribute_object.ObjectList) && (attribute_object.ObjectList != null && attribute_object.ObjectList.Count > 0))
                    {
                        json_schema_object = GetSchemaRefObject(attribute_object, description, id);
                    }
                    break;
                }
            }
            // Without a type, combinator or reference there is no schema to hold a title, default,
            // enum or definitions.
            if (json_schema_object == null)
                return null;
            
            // title is applied after the branch so that typed schemas get it too; the TopLevel
            // constructor has already received it.
            if (!string.IsNullOrEmpty(title))
                json_schema_object.Title = title;
 
            // Handle default values.
            if (default_list != null)
            {
                // The default is converted against a copy of this schema whose name
                // ReplaceObjectName sets to empty, so this schema's own name is left unchanged.
                temp_json_schema_object = JsonSchemaObject.CopyObject(json_schema_object);
                JsonSchemaObject.ReplaceObjectName(string.Empty, temp_json_schema_object);
                json_instance_default_object = JsonUtility.ConvertToObjects(temp_json_schema_object, default_list);
                json_schema_object.SetDefaultValue(json_instance_default_object);
            }
            
            // Handle enum values.
            if (enum_list != null && enum_list.ObjectList != null && enum_list.ObjectList.Count > 0)
            {
                // Each enum entry is converted against this schema, and entries that give null are
                // dropped. The default is converted first because FindObjectIndex searches for it
                // among the enum values. With no default, json_instance_default_object is still
                // null when passed.
                List<JsonInstanceObject> json_instance_list = new List<JsonInstanceObject>();
                foreach (AttributeObject json_enum in enum_list.ObjectList)
                {
                    json_instance_object = JsonUtility.ConvertToObjects(json_schema_object, json_enum);
                    if (json_instance_object != null)
                        json_instance_list.Add(json_instance_object);
                }
                
                // Get default index match if exists.
                json_schema_object.AddEnumList(json_instance_list, JsonUtility.FindObjectIndex(json_instance_default_object, json_instance_list));
            }

            // Get definitions.
            if (definitions != null && definitions.ObjectList != null && definitions.ObjectList.Count > 0)
            {
                // Definitions are converted after the schema itself. A definition with no type,
                // combinator or $ref converts to null and is skipped.
                foreach (AttributeObject definition_obj in definitions.ObjectList)
                {
                    temp_json_schema_object = ConvertToObjects(definition_obj);
                    if (temp_json_schema_object != null)
                        json_schema_object.AddDefinition(temp_json_schema_object);
                }
            }
            return json_schema_object;
        }
# region Constraint and MultiType Methods
        /// <summary>
        /// Builds a combinator schema. The first of allOf, anyOf, oneOf and not found wins, in that
        /// order, so a node holding both allOf and oneOf keeps only allOf's members. Each member
        /// converts through ConvertToObjects, and null results are dropped.
        /// </summary>
        private JsonSchemaObject GetConstraintObject(AttributeObject attribute_object, string description, string id)
        {
            JsonSchemaObject json_schema_object = null;
            JsonSchemaObject temporary_json_schema_object = null;
            JSON_CONSTRAINT_TYPE constraint_type = JSON_CONSTRAINT_TYPE.INVALID;
            
            if (AttributeObject.IsAttributeExist("allOf", attribute_object.ObjectList))
                constraint_type = JSON_CONSTRAINT_TYPE.ALLOF;
            else if (AttributeObject.IsAttributeExist("anyOf", attribute_object.ObjectList))
                constraint_type = JSON_CONSTRAINT_TYPE.ANYOF;
            else if (AttributeObject.IsAttributeExist("oneOf", attribute_object.ObjectList))
                constraint_type = JSON_CONSTRAINT_TYPE.ONEOF;
            else if (AttributeObject.IsAttributeExist("not", attribute_object.ObjectList))
                constraint_type = JSON_CONSTRAINT_TYPE.NOT;
                
            if (constraint_type == JSON_CONSTRAINT_TYPE.INVALID)
                return json_schema_object;
                
            json_schema_object = new JsonSchemaObject(
                                        attribute_object.Name, 
                                        constraint_type, 
                                        description);
            json_schema_object.ObjectID = id;

            AttributeObject constraint_object = AttributeObject.GetAttributeObject(GetConstraintString(constraint_type), attribute_object.ObjectList);
            if (json_schema_object == null || constraint_object.ObjectList == null || constraint_object.ObjectList.Count < 1)
                return null;

            List<AttributeObject> list  = null;
            // A first child named "type" that holds values, such as a type list of "string" and
            // "null", is expanded. Each value becomes a new node holding only that type, so the
            // combinator ends up with one bare typed schema per listed type.
            if (!string.IsNullOrEmpty(constraint_object.ObjectList[0].Name) && constraint_object.ObjectList[0].Name.Equals("type")
                && constraint_object.ObjectList[0].ObjectList.Count > 0)    
            {
                AttributeObject attribute = null;
                AttributeObject new_attribute = null;
                list  = new List<AttributeObject>();
                for (int ind = 0; ind < constraint_object.ObjectList[0].ObjectList.Count; ind++)
                {
                    attribute = new AttributeObject();
                    new_attribute = new AttributeObject();
                    new_attribute.Name = "type";
                    new_attribute.Value = constraint_object.ObjectList[0].ObjectList[ind].Value;
                    attribute.AddAttribute(new_attribute);
                    list.Add(attribute);
                }
            }
            // A named first entry, such as a plain "type", means the combinator holds one schema
            // object, as in "not": {"type": "string"}, instead of an array of schemas.
            else if (!string.IsNullOrEmpty(constraint_object.ObjectList[0].Name))
                list = new List<AttributeObject>() { constraint_object };
            else
                list = constraint_object.ObjectList;

            foreach (AttributeObject attrib_obj in list)
            {
                temporary_json_schema_object = ConvertToObjects(attrib_obj);
                if (temporary_json_schema_object != null)
                    json_schema_object.AddObject(temporary_json_schema_object);
            }  
            return json_schema_object;  
        }

        // This method is called to gets local reference.
        private JsonSchemaObject GetSchemaRefObject(AttributeObject attribute_object, string description, string id)
        {
            // Resolves a $ref and returns the schema it points at, named after the referring node
            // and given that node's id. The reference kind from GetReferenceType decides where to
            // look. An empty or unrecognised reference throws ArgumentException, and one that
            // cannot be resolved throws Exception.
            JsonSchemaObject json_schema_object = null;
            string json_ref_string = AttributeObject.GetAttributeValue("$ref", attribute_object.ObjectList).Trim();
            string error_message = string.Empty;

            if (string.IsNullOrEmpty(json_ref_string))
                throw new ArgumentException("Deserialize (GetSchemaRefObject): The Object reference string cannot be null/empty");

            JSON_POINTER_TYPE json_ref_type = JsonUtility.GetReferenceType(json_ref_string);
            if (json_ref_type == JSON_POINTER_TYPE.INVALID)
            {
                error_message = "Deserialize (GetSchemaRefObject): The following JSON schema reference URI '" + json_ref_string + " ' is invalid";
                throw new ArgumentException(error_message);
            }
            
            // The plain reference object built here supplies the name and trimmed URI used below.
            // Every branch that follows either replaces it with the resolved schema or throws.
            json_schema_object = new JsonSchemaObject(attribute_object.Name, json_ref_type, json_ref_string, description);
            json_schema_object.ObjectID = id;
            // Local reference in this schema.
            if (json_ref_type == JSON_POINTER_TYPE.INTERNAL)
            {
                // INTERNAL references drop their first character and search the whole parsed
                // document, _attribute_holder_object, by ID, so "#address" looks for the ID
                // address. The match is copied before renaming, so the node in the document tree
                // keeps its own name.
                string json_uri_strip = json_schema_object.SchemaReferenceUri.Substring(1);
                AttributeObject json_ref_obj = AttributeObject.GetAttributeObjectByID(json_uri_strip, _attribute_holder_object);
                if (json_ref_obj == null)
                {
                    error_message = "Deserialize (GetSchemaRefObject): Unable to find the local JSON schema with reference URI '" + 
                            json_uri_strip + "' contained in the " + json_schema_object.ObjectName + " reference object from the Schema";
                    throw new Exception(error_message);
                }
                AttributeObject ref_obj_copy = AttributeObject.CopyObject(json_ref_obj);
                ref_obj_copy.Name = json_schema_object.ObjectName;
                json_schema_object = ConvertToObjects(ref_obj_copy);
                json_schema_object.ObjectID = id;
            }
            // Local Definition Reference in this schema.
            else if (json_ref_type == JSON_POINTER_TYPE.DEFINITIONS)
            {
                // DEFINITIONS references search for "definitions" starting at the referring node
                // and moving outward. The node found is copied and renamed as in the INTERNAL
                // case.
                AttributeObject json_ref_obj = FindDefinitionRefObject(json_schema_object.SchemaReferenceUri, attribute_object);
                if (json_ref_obj == null)
                {
                    error_message = "Deserialize (GetSchemaRefObject): Unable to find the local JSON schema with reference URI '" + 
                            json_schema_object.SchemaReferenceUri +  "' contained in the " + json_schema_object.ObjectName + " reference object from the Schema";
                    throw new Exception(error_message);
                }
                AttributeObject ref_obj_copy = AttributeObject.CopyObject(json_ref_obj);
                ref_obj_copy.Name = json_schema_object.ObjectName;
                json_schema_object = ConvertToObjects(ref_obj_copy);
                json_schema_object.ObjectID = id;
            }
            else if (json_ref_type == JSON_POINTER_TYPE.EXTERNAL && _schema_ref_list != null && _schema_ref_list.Count > 0)
            {
                if (_schema_ref_list == null || _schema_ref_list.Count < 1)
                {
                    error_message = "Deserialize (GetSchemaRefObject): Unable to retrieve the JSON schema reference URI '" + 
                            json_schema_object.SchemaReferenceUri +  "' contained in the " + json_schema_object.ObjectName + " reference object from the Schema Reference list";
                    throw new Exception(error_message);
                }
                // A reference without '#', such as "common.json", must equal a registered ID
                // exactly and copies that whole schema. "common.json#point" splits at '#', needs a
                // registered ID "common.json#", and copies the object with ID point found inside
                // it. With nothing registered, an EXTERNAL reference falls through to the final
                // else and throws.
                string[] ext_ref_components = json_schema_object.SchemaReferenceUri.Split(new char[] { '#' });
                JsonSchemaObject json_ext_ref_obj = null;
                if (ext_ref_components.Length == 1 && _schema_ref_list.ContainsKey(json_schema_object.SchemaReferenceUri))
                {
                    // A copy, so renaming it below leaves the registered schema as it was.
                    json_ext_ref_obj = JsonSchemaObject.CopyObject(_schema_ref_list[json_schema_object.SchemaReferenceUri]);
                }
                else if (ext_ref_components.Length > 1 && _schema_ref_list.ContainsKey(ext_ref_components[0] + "#"))
                {
                    // Need to return a copy since the object could be part of a schema reference list and used multiple times.
                    json_ext_ref_obj = JsonSchemaObject.CopyObject(JsonSchemaObject.FindSchemaObjectByID(ext_ref_components[1], _schema_ref_list[ext_ref_components[0] + "#"]));
                }
                
                if (json_ext_ref_obj == null)
                {
                    error_message = "Deserialize (GetSchemaRefObject): Unable to retrieve the JSON schema reference URI '" + 
                            json_schema_object.SchemaReferenceUri +  "' contained in the " + json_schema_object.ObjectName + " reference object from the Schema Reference list";
                    throw new Exception(error_message);
                }
                // The resolved copy is returned in place of the reference object, so the result
                // holds the referenced schema's content under the referring node's name and id.
                JsonSchemaObject.ReplaceObjectName(json_schema_object.ObjectName, json_ext_ref_obj);
                json_schema_object = json_ext_ref_obj;
                json_schema_object.ObjectID = id;
            }
            else
            {
                // Reached for an EXTERNAL reference when no schema is registered, and for any
                // other kind GetReferenceType returns.
                error_message = "Deserialize (GetSchemaRefObject): Unable to find the JSON schema reference URI '" + 
                            json_schema_object.SchemaReferenceUri +  "' contained in the " + json_schema_object.ObjectName + " reference object from the Schema Reference list";
                throw new Exception(error_message);
            }
            return json_schema_object;
        }

        /// <summary>
        /// Resolves a definitions path by splitting it on '/' and treating the parts from index 2
        /// on as nested child names. For "#/definitions/address" the parts are "#", "definitions"
        /// and "address", so address is looked up inside the definitions node; "#/definitions/a/b"
        /// walks to a and then to b. A path with fewer than three parts, such as "#/definitions",
        /// throws ArgumentException.
        /// </summary>
        private AttributeObject FindDefinitionRefObject(string definitions_object_path, AttributeObject attribute_object)
        {
            if (attribute_object == null || string.IsNullOrEmpty(definitions_object_path))
                return null;
            string[] components = definitions_object_path.Split(new char[] { '/'});
            // We need atleast 3 components for the definitons reference.
            if (components.Length < 3)
                throw new ArgumentException("FindDefinitionObject: Invalid definitions reference");
            AttributeObject parent_obj = attribute_object;
            AttributeObject definitions_attribute_obj = null;
            AttributeObject definition_result_attribute_obj = null;
            AttributeObject definition_sub_attribute_obj = null;
            // The search starts at the referring node and climbs through ParentAttribute, so the
            // nearest level whose definitions contain the whole path wins. Running out of parents
            // without a match returns null, which GetSchemaRefObject turns into an Exception.
            while (parent_obj != null)
            {
                definitions_attribute_obj = AttributeObject.GetObjectInParentByName("definitions",  parent_obj);
                
                if (definitions_attribute_obj != null)
                {
                    definition_sub_attribute_obj = definitions_attribute_obj;
                    for (int ind2 = 2; ind2 < components.Length && definition_sub_attribute_obj != null; ind2++)
                    {
                        definition_result_attribute_obj = AttributeObject.GetObjectInChildByName(components[ind2], definition_sub_attribute_obj);
                        definition_sub_attribute_obj = definition_result_attribute_obj;
                    }
                }
                    
                if (definition_result_attribute_obj != null)
                    break;
 
                parent_obj = parent_obj.ParentAttribute;
            }
 
            return definition_result_attribute_obj;
        }

        /// <summary>
        /// Converts each entry under "properties" and marks it required when GetRequired finds its
        /// name in the sibling "required" list. Returns null rather than an empty list when the
        /// properties node is missing or empty. Entries that convert to null are left out.
        /// </summary>
        private List<JsonSchemaObject> GetPropertySchema(AttributeObject attribute_object)
        {
            AttributeObject properties_attrib = AttributeObject.GetAttributeObject("properties", attribute_object.ObjectList);
            List<JsonSchemaObject> json_schema_object_list = null;
            
            if (properties_attrib != null && properties_attrib.ObjectList != null && properties_attrib.ObjectList.Count > 0)
            {
                AttributeObject required_attrib = AttributeObject.GetAttributeObject("required", attribute_object.ObjectList);
                
                // Recursion here.
                JsonSchemaObject attribute_schema = null;
                json_schema_object_list = new List<JsonSchemaObject>();
                foreach (AttributeObject attribute in properties_attrib.ObjectList)
                {
                    attribute_schema = ConvertToObjects(attribute);
                    if ((attribute_schema != null) && (required_attrib != null && required_attrib.ObjectList != null && required_attrib.ObjectList.Count > 0))
                        attribute_schema.IsRequired = AttributeObject.GetRequired(attribute.Name, required_attrib.ObjectList);
                    if (attribute_schema != null)
                        json_schema_object_list.Add(attribute_schema);
                }
            }
            return json_schema_object_list;
        }
#endregion Constraint and MultiType Methods
        # endregion Deserialize and related methods

        
#region Type conversion
        /// <summary>
        /// Maps a type to its JSON Schema keyword. INVALID throws ArgumentException, and any other
        /// value not listed gives an empty string.
        /// </summary>
        private string GetTypeString(JSON_TYPE object_type)
        {
            if (object_type == JSON_TYPE.INVALID)
                throw new ArgumentException("GetTypeString: The object type cannot be invalid");
                
            string json_type = string.Empty;
            switch (object_type)
            {
                case JSON_TYPE.NUMBER:
                    json_type = "number";
                    break;
                    
                case JSON_TYPE.INTEGER:
                    json_type = "integer";
                    break;

                case JSON_TYPE.ARRAY:
                    json_type = "array";
                    break;

                case JSON_TYPE.BOOLEAN:
                    json_type = "boolean";
                    break;

                case JSON_TYPE.NULL:
                    json_type = "null";
                    break;

                case JSON_TYPE.OBJECT:
                    json_type = "object";
                    break;

                case JSON_TYPE.STRING:
                    json_type = "string";
                    break;
                    
                default:
                    json_type = string.Empty;
                    break;
            }

            return json_type;
        }

        /// <summary>
        /// Reads the "type" text. It is trimmed but matched case-sensitively, so " string " gives
        /// STRING while "String" gives INVALID. Null or empty also gives INVALID, which sends
        /// ConvertToObjects to its combinator and $ref checks.
        /// </summary>
        private JSON_TYPE GetTypeObject(string string_type)
        {
            if (string.IsNullOrEmpty(string_type))
                return JSON_TYPE.INVALID;
            
            JSON_TYPE object_type = JSON_TYPE.INVALID;
            string_type = string_type.Trim();
            switch (string_type)
            {
                case "number":
                    object_type = JSON_TYPE.NUMBER;
                    break;
                    
                case "integer":
                    object_type = JSON_TYPE.INTEGER;
                    break;

                case "array":
                    object_type = JSON_TYPE.ARRAY;
                    break;

                case "boolean":
                    object_type = JSON_TYPE.BOOLEAN;
                    break;

                case "null":
                    object_type = JSON_TYPE.NULL;
                    break;

                case "object":
                    object_type = JSON_TYPE.OBJECT;
                    break;

                case "string":
                    object_type = JSON_TYPE.STRING;
                    break;
                    
                default:
                    object_type = JSON_TYPE.INVALID;
                    break;
            }
            return object_type;
        }

        /// <summary>
        /// Returns the combinator keyword that GetConstraintObject and the serializer use as the
        /// key. INVALID gives an empty string.
        /// </summary>
        private string GetConstraintString(JSON_CONSTRAINT_TYPE json_constraint)
        {
            if (json_constraint == JSON_CONSTRAINT_TYPE.INVALID)
                return string.Empty;

            string constraint_string = string.Empty;
            switch (json_constraint)
            {
                case JSON_CONSTRAINT_TYPE.ALLOF:
                    constraint_string = "allOf";
                    break;

                case JSON_CONSTRAINT_TYPE.ANYOF:
                    constraint_string = "anyOf";
                    break;

                case JSON_CONSTRAINT_TYPE.ONEOF:
                    constraint_string = "oneOf";
                    break;

                case JSON_CONSTRAINT_TYPE.NOT:
                    constraint_string = "not";
                    break;
            }
            return constraint_string;
        }

        /// <summary>
        /// Parses a combinator keyword after trimming. Matching is exact and case-sensitive, so
        /// "AnyOf" gives INVALID. A null argument throws NullReferenceException at Trim.
        /// </summary>
        private JSON_CONSTRAINT_TYPE GetContraintObject(string string_constraint)
        {
            string_constraint = string_constraint.Trim();
            JSON_CONSTRAINT_TYPE json_constraint_type = JSON_CONSTRAINT_TYPE.INVALID;
            switch (string_constraint)
            {
                case "allOf":
                    json_constraint_type = JSON_CONSTRAINT_TYPE.ALLOF;
                    break;

                case "anyOf":
                    json_constraint_type = JSON_CONSTRAINT_TYPE.ANYOF;
                    break;

                case "oneOf":
                    json_constraint_type = JSON_CONSTRAINT_TYPE.ONEOF;
                    break;

                case "not":
                    json_constraint_type = JSON_CONSTRAINT_TYPE.NOT;
                    break;

                default:
                    json_constraint_type = JSON_CONSTRAINT_TYPE.INVALID;
                    break;
            }
            return json_constraint_type;
        }
#endregion Type conversion
     }
}
