/*
 * Builds JSON values that are validated against a JsonSchemaObject as they are constructed. There
 * is a constructor for string, integer, number, null, boolean and list (array or object) values,
 * and each either stores the value with the schema it passed or throws ArgumentException. A schema
 * with no type of its own but with a NOT, ALLOF, ONEOF or ANYOF constraint is resolved by
 * IsValidJsonType. It tries subschemas through IsValidJsonSchema, which builds throwaway instances
 * and counts any exception as a mismatch; the matching subschema is left in
 * _json_schema_object_holder, and the constructor then swaps it in for the outer schema. List
 * values are deep-copied with CopyObject and checked by ProcessArrayType or ProcessObjectType,
 * which recurse into nested array and object schemas. Equals compares type, name and value,
 * matching object members by name and array elements by position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using JsonUtilities;


namespace JsonEngine
{
    /// <summary>
    /// Public properties are read-only. The fields change only inside this class: in the
    /// constructors, in AddObject, and in the static helpers CopyObject and SetObjectName, which
    /// write the private fields of other instances directly.
    /// </summary>
    public class JsonInstanceObject : IEquatable<JsonInstanceObject>
    {

       
        #region FIELD MEMBERS
        /// <summary>
        /// Empty for array elements, whose names AddObject clears, and for values built from an
        /// unnamed schema. An empty name is what GuessObjectListType reads as an array element, and
        /// what IsObjectExist and ProcessObjectType treat as a member without a name.
        /// </summary>
        private string _object_name = string.Empty;
        /// <summary>
        /// Set by the string constructor, set to the text "null" by the NULL constructor, and
        /// copied by CopyObject; other kinds leave it empty. So when ValidatePatternProperties
        /// applies a STRING pattern to a non-string member, the string constructor sees an empty
        /// value and rejects it unless the pattern has a non-empty default.
        /// </summary>
        private string _object_string_value = string.Empty;
        /// <summary>
        /// Filled by the long constructor when the schema in use is INTEGER, and copied by
        /// CopyObject; a long checked against a NUMBER schema goes to _object_double_value instead,
        /// leaving this null.
        /// </summary>
        private long? _object_integer_value = null;
        /// <summary>
        /// Holds NUMBER values, including integers accepted by a NUMBER schema: 7 passed to the
        /// long constructor with a NUMBER schema is stored here as 7.0.
        /// </summary>
        private double? _object_double_value = null;
        /// <summary>
        /// Defaults to null, so a non-boolean instance reports no value from ObjectBooleanValue.
        /// </summary>
        private bool? _object_boolean_value = null;
        /// <summary>
        /// Stays INVALID until a constructor has passed every check. It is then set from the kind
        /// of constructor, or, for the long and list constructors, from the schema in use.
        /// </summary>
        private JSON_TYPE _object_type = JSON_TYPE.INVALID;
        /// <summary>
        /// Child elements of ARRAY and OBJECT instances, created lazily by AddObject. It stays null
        /// for scalar values and holds deep copies rather than the caller's elements.
        /// </summary>
        private List<JsonInstanceObject> _object_list = null;
        /// <summary>
        /// Scratch space for the message of the ArgumentException about to be thrown; each failing
        /// check assigns it just before throwing.
        /// </summary>
        private string _exception_string = string.Empty;
        /// <summary>
        /// Written by IsValidJsonType while it walks ALLOF, ONEOF or ANYOF subschemas, and read by
        /// the constructors right after their type check. When the outer schema has no type, the
        /// subschema recorded here becomes the schema the remaining checks use. The NOT branch does
        /// not set it, so the constructors build a plain schema of their own kind instead.
        /// </summary>
        private JsonSchemaObject _json_schema_object_holder = null;
        /// <summary>
        /// The schema this instance finally passed, after any combinator substitution.
        /// ValidateObjectDependencies compares it with BasicEquals, and CopyObject carries it over
        /// to copies.
        /// </summary>
        private JsonSchemaObject _my_json_schema_object = null;

        #endregion

        #region PROPERTIES

        public string ObjectName
        {
            get { return _object_name; }
        }

        public string ObjectStringValue
        {
            get { return _object_string_value; }
        }

        public long? ObjectIntegerValue
        {
            get { return _object_integer_value; }
        }

        public double? ObjectDoubleValue
        {
            get { return _object_double_value; }
        }

        public bool? ObjectBooleanValue
        {
            get { return _object_boolean_value; }
        }

        /// <summary>
        /// Returns the value field that matches ObjectType, boxed as object. A nullable with a
        /// value boxes to its underlying type, so INTEGER 5 comes back as a boxed long, whose type
        /// name is what IsValidJsonSchema looks for. NULL and INVALID instances return null.
        /// ValidateArrayItemConstraint passes this value on to IsValidJsonType.
        /// </summary>
        public object ObjectValue
        {
            get
            {
                object instance_value = null;
                switch (ObjectType)
                {
                    // ARRAY and OBJECT both hand back the stored child list itself rather than a
                    // copy.
                    case JSON_TYPE.ARRAY:
                        instance_value = _object_list;
                        break;

                    case JSON_TYPE.BOOLEAN:
                        instance_value = _object_boolean_value;
                        break;

                    case JSON_TYPE.INTEGER:
                        instance_value = _object_integer_value;
                        break;

                    // No value for NULL; IsValidJsonSchema accepts a null value only against a
                    // NULL schema.
                    case JSON_TYPE.NULL:
                        break;

                    case JSON_TYPE.NUMBER:
                        instance_value = _object_double_value;
                        break;

                    case JSON_TYPE.OBJECT:
                        instance_value = _object_list;
                        break;

                    case JSON_TYPE.STRING:
                        instance_value = _object_string_value;
                        break;
                }

                return instance_value;
            }
        }

        public JSON_TYPE ObjectType
        { 
            get { return _object_type; } 
        }

        /// <summary>
        /// Returns the field's own list, so callers reach nested elements directly; CopyObject is
        /// the way to get an independent tree.
        /// </summary>
        public List<JsonInstanceObject> ObjectList 
        { 
            get { return _object_list; } 
        }

        /// <summary>
        /// The schema after substitution, not necessarily the one passed to the constructor: a
        /// combinator schema is replaced by the matching subschema or by a freshly built plain
        /// schema.
        /// </summary>
        public JsonSchemaObject MySchemaObject
        {
            get { return _my_json_schema_object; }
        }
        #endregion

        /// <summary>
        /// Suffix appended after the object name in the type-mismatch messages of the constructors.
        /// </summary>
        private const string SchemaErrorMsg = "is not consistent with the schema definition";
        #region JsonInstanceObject CONSTRUCTORS

        /// <summary>
        /// Builds a STRING instance, in this order. It rejects a null schema, rejects a blank value
        /// when no default string exists, and falls back to the default for a null or empty value.
        /// It then checks the type (resolving combinators), swaps in the resolved schema, and tests
        /// minimum and maximum length, enum membership and the pattern. Fields are written only
        /// once all of these pass.
        /// </summary>
        public JsonInstanceObject(JsonSchemaObject json_schema_object, string json_instance_value)
        {
            if (json_schema_object == null)
                throw new ArgumentException("JsonInstanceObject: The JSON schema argument cannot be null");

            // Whitespace counts as blank here, but only while the schema has no non-empty default
            // string. Example: "   " with no default throws. "   " with a default passes this
            // test, and because the fallback below replaces only null or "", the spaces themselves
            // go on to be validated.
            if ((string.IsNullOrEmpty(json_instance_value) || string.IsNullOrWhiteSpace(json_instance_value)) &&
                (json_schema_object.DefaultInstanceObject == null || string.IsNullOrEmpty(json_schema_object.DefaultInstanceObject.ObjectStringValue)))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON STRING value for the '" + json_schema_object.ObjectName + "' object cannot be null/empty.";
                else
                    _exception_string = "JsonInstanceObject: The JSON STRING data value cannot be null/empty.";

                throw new ArgumentException(_exception_string);
            }

            // Default fallback: a null or empty value becomes the default's ObjectStringValue, so
            // the type, length, enum and pattern checks below run against the default text.
            if (string.IsNullOrEmpty(json_instance_value) &&
                json_schema_object.DefaultInstanceObject != null && !string.IsNullOrEmpty(json_schema_object.DefaultInstanceObject.ObjectStringValue))
                json_instance_value = json_schema_object.DefaultInstanceObject.ObjectStringValue;

            // For a typed schema this only asks whether the schema is STRING. For a combinator
            // schema the subschemas are test-built with the value, and the winner is recorded in
            // _json_schema_object_holder.
            if (!IsValidJsonType(json_schema_object, JSON_TYPE.STRING, json_instance_value))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON STRING instance object '" + json_schema_object.ObjectName + "' " + SchemaErrorMsg;
                else
                    _exception_string = "JsonInstanceObject: The JSON STRING instance object " + SchemaErrorMsg;

                throw new ArgumentException(_exception_string);
            }

            // The outer schema's name is passed to ReplaceObjectName together with the recorded
            // subschema, which then takes the outer schema's place. With no recorded subschema
            // (the NOT case), a STRING schema is built from the outer name, description and
            // required flag, and the checks below run against that new schema.
            if (json_schema_object.ObjectType == JSON_TYPE.INVALID && _json_schema_object_holder != null)
            {
                JsonSchemaObject.ReplaceObjectName(json_schema_object.ObjectName, _json_schema_object_holder);
                json_schema_object = _json_schema_object_holder;
            }
            else
                if(json_schema_object.ObjectType == JSON_TYPE.INVALID)
                    json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName, JSON_TYPE.STRING, json_schema_object.Description, json_schema_object.IsRequired);

            // Length is string.Length, counted in UTF-16 code units. Example: "ab" with
            // MinimumLength 3 gives 2 < 3 and throws; "abc" passes.
            if(json_schema_object.MinimumLength != null && json_instance_value.Length < json_schema_object.MinimumLength)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON data value length for the '" + json_schema_object.ObjectName + "' object is less than the minimum length defined in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON string data value length is less than the minimum length defined in the schema.";

                throw new ArgumentException(_exception_string);
            }

            // Example: MaximumLength 4 accepts "abcd" and rejects "abcde".
            if (json_schema_object.MaximumLength != null && json_instance_value.Length > json_schema_object.MaximumLength)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON string instance value length for the '" + json_schema_object.ObjectName + "' object is greater than the maximum length defined in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON string instance value length is greater than the maximum length defined in the schema.";

                throw new ArgumentException(_exception_string);
            }

            // Runs only when the enum list has members. Members without a non-empty string value
            // are skipped, and the comparison is ordinal and case-sensitive, so "Red" does not
            // match an enum value of "red".
            if (json_schema_object.EnumInstanceObject != null && json_schema_object.EnumInstanceObject.ObjectList != null && json_schema_object.EnumInstanceObject.ObjectList.Count > 0)
            {
               bool found = false;
               foreach(JsonInstanceObject instance_object in json_schema_object.EnumInstanceObject.ObjectList)
               {
                   if(instance_object != null && !string.IsNullOrEmpty(instance_object.ObjectStringValue))
                       if (json_instance_value.Equals(instance_object.ObjectStringValue))
                           found = true;

                   if (found)
                       break;
               }

               if (!found)
               {
                   if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                       _exception_string = "JsonInstanceObject: The JSON string instance value for the  '" + json_schema_object.ObjectName + "' object does not correspond with any of enum values defined in the schema.";
                   else
                       _exception_string = "JsonInstanceObject: The JSON string instance value does not correspond with any of enum values defined in the schema.";

                   throw new ArgumentException(_exception_string);
               }
            }

            // The pattern is anchored at both ends unless it already starts with ^ or ends with $,
            // so the whole value must match. Example: "[a-z]+" becomes "^[a-z]+$", which rejects
            // "abc1" even though the unanchored pattern would find "abc" inside it.
            if(!string.IsNullOrEmpty(json_schema_object.Pattern))
            {
                string pattern = json_schema_object.Pattern;
                if (!pattern[0].Equals('^'))
                    pattern = "^" + pattern;

                if (!pattern[pattern.Length - 1].Equals('$'))
                    pattern = pattern + "$";

                if(!Regex.Match(json_instance_value, pattern).Success)
                {
                    if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                        _exception_string = "JsonInstanceObject: The JSON string instance value for the  '" + json_schema_object.ObjectName + "' object does not conform to the pattern specified in the schema.";
                    else
                        _exception_string = "JsonInstanceObject: The JSON string instance value does not conform to the pattern specified in the schema.";

                    throw new ArgumentException(_exception_string);
                }
            }

            // Fields are written only after every check above has passed.
            _object_type = JSON_TYPE.STRING;
            _object_name = json_schema_object.ObjectName;
            _object_string_value = json_instance_value;

            // Stores the schema actually used, which may be a subschema or a newly built STRING
            // schema rather than the argument.
            _my_json_schema_object = json_schema_object;
        }

        /// <summary>
        /// Builds an INTEGER or NUMBER instance from a long. Order: type check against INTEGER then
        /// NUMBER, schema substitution, null and default handling, then multipleOf, inclusive and
        /// exclusive bounds, and enum. The value ends up in the integer field for an INTEGER schema
        /// and in the double field otherwise.
        /// </summary>
        public JsonInstanceObject(JsonSchemaObject json_schema_object, long? json_instance_value)
        {
            if (json_schema_object == null)
                throw new ArgumentException("JsonInstanceObject: The JSON schema argument cannot be null.");

            // If the INTEGER test passes, the NUMBER test is skipped. For a combinator schema
            // json_type is not consulted, so a failing first call is followed by a second,
            // identical walk over the subschemas.
            if (!IsValidJsonType(json_schema_object, JSON_TYPE.INTEGER, json_instance_value) &&
                 !IsValidJsonType(json_schema_object, JSON_TYPE.NUMBER, json_instance_value))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance object for the '" + json_schema_object.ObjectName + "' " + SchemaErrorMsg;
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance object " + SchemaErrorMsg;

                throw new ArgumentException(_exception_string);
            }

            // Substitution works as in the string constructor, except that the plain fallback
            // schema is INTEGER.
            if (json_schema_object.ObjectType == JSON_TYPE.INVALID && _json_schema_object_holder != null)
            {
                JsonSchemaObject.ReplaceObjectName(json_schema_object.ObjectName, _json_schema_object_holder);
                json_schema_object = _json_schema_object_holder;
            }
            else
                if (json_schema_object.ObjectType == JSON_TYPE.INVALID)
                    json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName, JSON_TYPE.INTEGER, json_schema_object.Description, json_schema_object.IsRequired);

            // A null value is accepted only when the schema in use has a default with an integer
            // value. This runs after substitution, so the default comes from the resolved schema.
            if (!json_instance_value.HasValue && (json_schema_object.DefaultInstanceObject == null ||
                json_schema_object.DefaultInstanceObject.ObjectIntegerValue == null))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value '" + json_schema_object.ObjectName + "' object cannot be null.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value cannot be null.";

                throw new ArgumentException(_exception_string);
            }

            // The default is read from ObjectIntegerValue for INTEGER and NUMBER schemas alike.
            if (!json_instance_value.HasValue && json_schema_object.DefaultInstanceObject != null && json_schema_object.DefaultInstanceObject.ObjectIntegerValue != null)
                json_instance_value = json_schema_object.DefaultInstanceObject.ObjectIntegerValue;

            if (!json_instance_value.HasValue &&
                (json_schema_object.ObjectType == JSON_TYPE.INTEGER || json_schema_object.ObjectType == JSON_TYPE.NUMBER))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value for the  '" + json_schema_object.ObjectName + "' object cannot be null.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value cannot be null.";

                throw new ArgumentException(_exception_string);
            }

            // The constructor keeps MultipleOfValue above zero, so the remainder is always defined.
            if (json_schema_object.MultipleOfValue != null && (json_instance_value.Value % json_schema_object.MultipleOfValue) != 0)
            {
                // Example: 10 with MultipleOfValue 3 leaves remainder 1 and lands here; 9 leaves 0
                // and passes.
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value for the  '" + json_schema_object.ObjectName + "' object must be multiple of the MultipleOfValue parameter specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value must be multiple of the MultipleOfValue parameter specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            // The long is widened to double? before comparing with the bound. These bounds are
            // inclusive: minimum 5 accepts 5 and rejects 4. Exclusivity is tested separately
            // below.
            if (json_schema_object.MinimumValue != null && (double?)json_instance_value < json_schema_object.MinimumValue)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value for the  '" + json_schema_object.ObjectName + "' object is less than the minimum specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value is less than the minimum specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            if (json_schema_object.MaximumValue != null && (double?)json_instance_value > json_schema_object.MaximumValue)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value for the  '" + json_schema_object.ObjectName + "' object is greater than the maximum specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value for the is greater than the maximum specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            // Together with the inclusive check above, this makes the bound strict. With minimum 5
            // and ExclusiveMinimum, 5 passes the first test but fails here, while 6 passes both.
            if (json_schema_object.ExclusiveMinimum && json_schema_object.MinimumValue != null && (double?)json_instance_value == json_schema_object.MinimumValue)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value for the  '" + json_schema_object.ObjectName + "' object must be exclusive of the minimum specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value must be exclusive of the minimum specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            // Same for the maximum: maximum 10 with ExclusiveMaximum rejects 10 and accepts 9.
            if (json_schema_object.ExclusiveMaximum && json_schema_object.MaximumValue != null && (double?)json_instance_value == json_schema_object.MaximumValue)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value for the  '" + json_schema_object.ObjectName + "' object must be exclusive of the maximum specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value must be exclusive of the maximum specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            // Only enum members with an integer value take part; a member stored as NUMBER has a
            // null ObjectIntegerValue and is skipped. Example: enum [1, 2] accepts 2 and rejects
            // 3.
            if (json_schema_object.EnumInstanceObject != null && json_schema_object.EnumInstanceObject.ObjectList != null && json_schema_object.EnumInstanceObject.ObjectList.Count > 0)
            {
                bool found = false;
                foreach (JsonInstanceObject instance_object in json_schema_object.EnumInstanceObject.ObjectList)
                {
                    if (instance_object != null && instance_object.ObjectIntegerValue != null && json_instance_value.Equals(instance_object.ObjectIntegerValue))
                        found = true;

                    if (found)
                        break;
                }

                if (!found)
                {
                    if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                        _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value for the  '" + json_schema_object.ObjectName + "' object does not correspond with any of enum values defined in the schema.";
                    else
                        _exception_string = "JsonInstanceObject: The JSON NUMBER/INTEGER instance value does not correspond with any of enum values defined in the schema.";

                    throw new ArgumentException(_exception_string);
                }
            }

            // Storage follows the resolved schema type: with a NUMBER schema, 7 is stored as 7.0
            // in the double field and ObjectIntegerValue stays null.
            if (json_schema_object.ObjectType == JSON_TYPE.INTEGER)
                _object_integer_value = json_instance_value;
            else
                _object_double_value = (double?)json_instance_value;

            // The type comes from the schema in use, so an instance built from a long can report
            // NUMBER.
            _object_type = json_schema_object.ObjectType;
            _object_name = json_schema_object.ObjectName;

            _my_json_schema_object = json_schema_object;

        }

        /// <summary>
        /// Builds a NUMBER instance. The order differs from the long constructor: after the type
        /// check, substitution and default, the enum is tested before multipleOf and the bounds.
        /// </summary>
        public JsonInstanceObject(JsonSchemaObject json_schema_object, double? json_instance_value)
        {
            if (json_schema_object == null)
                throw new ArgumentException("JsonInstanceObject: The JSON schema argument cannot be null.");

            // Only NUMBER schemas pass directly. Inside a combinator an INTEGER subschema never
            // matches, because IsValidJsonSchema admits only Int32 and Int64 boxes for INTEGER,
            // and a double boxes as System.Double.
            if (!IsValidJsonType(json_schema_object, JSON_TYPE.NUMBER, json_instance_value))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance object for the '" + json_schema_object.ObjectName + "' " + SchemaErrorMsg;
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance object " + SchemaErrorMsg;

                throw new ArgumentException(_exception_string);
            }

            if (json_schema_object.ObjectType == JSON_TYPE.INVALID && _json_schema_object_holder != null)
            {
                JsonSchemaObject.ReplaceObjectName(json_schema_object.ObjectName, _json_schema_object_holder);
                json_schema_object = _json_schema_object_holder;
            }
            else
                if (json_schema_object.ObjectType == JSON_TYPE.INVALID)
                    json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName, JSON_TYPE.NUMBER, json_schema_object.Description, json_schema_object.IsRequired);

            // A null value needs a default with a double value on the resolved schema.
            if (!json_instance_value.HasValue && (json_schema_object.DefaultInstanceObject == null ||
                json_schema_object.DefaultInstanceObject.ObjectDoubleValue == null))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance value '" + json_schema_object.ObjectName + "' object cannot be null.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance value cannot be null.";

                throw new ArgumentException(_exception_string);
            }

            if (!json_instance_value.HasValue && json_schema_object.DefaultInstanceObject != null && json_schema_object.DefaultInstanceObject.ObjectDoubleValue != null)
                    json_instance_value = json_schema_object.DefaultInstanceObject.ObjectDoubleValue;

            // Enum members are compared by exact double equality on ObjectDoubleValue; members
            // without a double value, such as integers, are skipped.
            if (json_schema_object.EnumInstanceObject != null && json_schema_object.EnumInstanceObject.ObjectList != null && json_schema_object.EnumInstanceObject.ObjectList.Count > 0)
            {
                bool found = false;
                foreach (JsonInstanceObject instance_object in json_schema_object.EnumInstanceObject.ObjectList)
                {
                    if (instance_object != null && instance_object.ObjectDoubleValue != null && json_instance_value.Equals(instance_object.ObjectDoubleValue))
                        found = true;

                    if (found)
                        break;
                }

                if (!found)
                {
                    if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                        _exception_string = "JsonInstanceObject: The JSON NUMBER instance value for the  '" + json_schema_object.ObjectName + "' object does not correspond with any of enum values defined in the schema.";
                    else
                        _exception_string = "JsonInstanceObject: The JSON NUMBER instance value does not correspond with any of enum values defined in the schema.";

                    throw new ArgumentException(_exception_string);
                }
            }

            // The remainder is taken on doubles. Example: 7.5 with MultipleOfValue 2.5 leaves 0
            // and passes; 7 with 2.5 leaves 2 and throws.
            if (json_schema_object.MultipleOfValue != null && (json_instance_value % json_schema_object.MultipleOfValue) != 0)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance value for the  '" + json_schema_object.ObjectName + "' object must be multiple of the MultipleOfValue parameter specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance value must be multiple of the MultipleOfValue parameter specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            // Inclusive minimum: 0.5 is accepted with minimum 0.5 here, and rejected below only if
            // ExclusiveMinimum is set.
            if (json_schema_object.MinimumValue != null && json_instance_value < json_schema_object.MinimumValue)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON number instance value for the  '" + json_schema_object.ObjectName + "' object is less than the minimum specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON number instance value is less than the minimum specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            if (json_schema_object.MaximumValue != null && json_instance_value > json_schema_object.MaximumValue)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance value for the  '" + json_schema_object.ObjectName + "' object is greater than the maximum specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance value is greater than the maximum specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            // Example: minimum 0.5 with ExclusiveMinimum rejects 0.5 and accepts 0.51.
            if (json_schema_object.ExclusiveMinimum && json_schema_object.MinimumValue != null && json_instance_value == json_schema_object.MinimumValue)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance value for the  '" + json_schema_object.ObjectName + "' object must be exclusive of the minimum specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance value must be exclusive of the minimum specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            if (json_schema_object.ExclusiveMaximum && json_schema_object.MaximumValue != null && json_instance_value == json_schema_object.MaximumValue)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance value for the  '" + json_schema_object.ObjectName + "' object must be exclusive of the maximum specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The JSON NUMBER instance value must be exclusive of the maximum specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            _object_double_value = json_instance_value;
            _object_type = JSON_TYPE.NUMBER;
            _object_name = json_schema_object.ObjectName;

            _my_json_schema_object = json_schema_object;
        }

        /// <summary>
        /// Builds a NULL instance; there is no value to check, only the schema type. CopyObject
        /// also uses this constructor to make the blank instance it then overwrites.
        /// </summary>
        public JsonInstanceObject(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null)
                throw new ArgumentException("JsonInstanceObject: The JSON schema argument cannot be null");

            // The value reaches IsValidJsonSchema as null, so inside a combinator only NULL
            // subschemas can match.
            if (!IsValidJsonType(json_schema_object, JSON_TYPE.NULL, null))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON NULL instance object for the '" + json_schema_object.ObjectName + "' " + SchemaErrorMsg;
                else
                    _exception_string = "JsonInstanceObject: The JSON NULL instance object " + SchemaErrorMsg;

                throw new ArgumentException(_exception_string);
            }

            if (json_schema_object.ObjectType == JSON_TYPE.INVALID && _json_schema_object_holder != null)
            {
                JsonSchemaObject.ReplaceObjectName(json_schema_object.ObjectName, _json_schema_object_holder);
                json_schema_object = _json_schema_object_holder;
            }
            else
                if (json_schema_object.ObjectType == JSON_TYPE.INVALID)
                    json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName, JSON_TYPE.NULL, json_schema_object.Description, json_schema_object.IsRequired);


            _object_type = JSON_TYPE.NULL;
            _object_name = json_schema_object.ObjectName;

            // The text "null" is stored so that PrintObject shows it as the value; Equals does not
            // look at it for NULL instances.
            _object_string_value = "null";

            _my_json_schema_object = json_schema_object;
        }

        /// <summary>
        /// Builds a BOOLEAN instance: type check, substitution, default fallback, enum, then store.
        /// </summary>
        public JsonInstanceObject(JsonSchemaObject json_schema_object, bool? json_instance_value)
        {
            if (json_schema_object == null)
                throw new ArgumentException("JsonInstanceObject: The JSON schema argument cannot be null");

            if (!IsValidJsonType(json_schema_object, JSON_TYPE.BOOLEAN, json_instance_value))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON BOOLEAN instance object for the '" + json_schema_object.ObjectName + "' " + SchemaErrorMsg;
                else
                    _exception_string = "JsonInstanceObject: The JSON BOOLEAN instance object " + SchemaErrorMsg;

                throw new ArgumentException(_exception_string);
            }

            if (json_schema_object.ObjectType == JSON_TYPE.INVALID && _json_schema_object_holder != null)
            {
                JsonSchemaObject.ReplaceObjectName(json_schema_object.ObjectName, _json_schema_object_holder);
                json_schema_object = _json_schema_object_holder;
            }
            else
                if (json_schema_object.ObjectType == JSON_TYPE.INVALID)
                    json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName, JSON_TYPE.BOOLEAN, json_schema_object.Description, json_schema_object.IsRequired);

            // A null value needs a default with a boolean value on the resolved schema.
            if (!json_instance_value.HasValue && (json_schema_object.DefaultInstanceObject == null ||
                json_schema_object.DefaultInstanceObject.ObjectBooleanValue == null))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON BOOLEAN instance value for the  '" + json_schema_object.ObjectName + "' object cannot be null.";
                else
                    _exception_string = "JsonInstanceObject: The JSON BOOLEAN instance value cannot be null.";

                throw new ArgumentException(_exception_string);
            }

            if (!json_instance_value.HasValue && json_schema_object.DefaultInstanceObject != null && json_schema_object.DefaultInstanceObject.ObjectBooleanValue != null)
                json_instance_value = json_schema_object.DefaultInstanceObject.ObjectBooleanValue;

            // Only enum members with a boolean value take part. Example: an enum holding only true
            // rejects false.
            if (json_schema_object.EnumInstanceObject != null && json_schema_object.EnumInstanceObject.ObjectList != null && json_schema_object.EnumInstanceObject.ObjectList.Count > 0)
            {
                bool found = false;
                foreach (JsonInstanceObject instance_object in json_schema_object.EnumInstanceObject.ObjectList)
                {
                    if (instance_object != null && instance_object.ObjectBooleanValue != null && json_instance_value.Equals(instance_object.ObjectBooleanValue))
                        found = true;

                    if (found)
                        break;
                }

                if (!found)
                {
                    if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                        _exception_string = "JsonInstanceObject: The JSON BOOLEAN instance value for the  '" + json_schema_object.ObjectName + "' object does not correspond with any of enum values defined in the schema.";
                    else
                        _exception_string = "JsonInstanceObject: The JSON BOOLEAN instance value does not correspond with any of enum values defined in the schema.";

                    throw new ArgumentException(_exception_string);
                }
            }
            _object_type = JSON_TYPE.BOOLEAN;
            _object_name = json_schema_object.ObjectName;

            _object_boolean_value = json_instance_value;

            _my_json_schema_object = json_schema_object;
        }

        /// <summary>
        /// Builds an ARRAY or OBJECT instance from a list of child instances. An empty list falls
        /// back to the default's list, and the type check accepts either container kind. The schema
        /// is then resolved or guessed from the elements, the children are deep-copied, and the
        /// array or object rules are applied to the caller's list.
        /// </summary>
        public JsonInstanceObject(JsonSchemaObject json_schema_object, List<JsonInstanceObject> json_instance_object_list)
        {
            if(json_schema_object == null)
                throw new ArgumentException("JsonInstanceObject: The JSON schema argument cannot be null.");

            // A null or empty list needs a default whose ObjectList is not null; otherwise the
            // default's list is used in its place.
            if(json_instance_object_list == null || json_instance_object_list.Count < 1)
            {
               if (json_schema_object.DefaultInstanceObject == null || json_schema_object.DefaultInstanceObject.ObjectList == null)
               {
                   if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                       _exception_string = "JsonInstanceObject: The JSON instance object list for '" + json_schema_object.ObjectName + "' cannot be null/empty.";
                   else
                       _exception_string = "JsonInstanceObject: The JSON instance object list cannot be null/empty.";

                   throw new ArgumentException(_exception_string);
               }
               else
                    json_instance_object_list = json_schema_object.DefaultInstanceObject.ObjectList;
            }

            // Both tests are needed because the same constructor serves OBJECT and ARRAY schemas;
            // for a combinator schema the second call repeats the subschema walk.
            if (!IsValidJsonType(json_schema_object, JSON_TYPE.OBJECT, json_instance_object_list) &&
                !IsValidJsonType(json_schema_object, JSON_TYPE.ARRAY, json_instance_object_list))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The JSON instance object '" + json_schema_object.ObjectName + "' " + SchemaErrorMsg;
                else
                    _exception_string = "JsonInstanceObject: The JSON instance object " + SchemaErrorMsg;

                throw new ArgumentException(_exception_string);
            }

            // With no recorded subschema, the container kind is guessed from the first element:
            // unnamed means ARRAY, named means OBJECT.
            if (json_schema_object.ObjectType == JSON_TYPE.INVALID && _json_schema_object_holder != null)
            {
                JsonSchemaObject.ReplaceObjectName(json_schema_object.ObjectName, _json_schema_object_holder);
                json_schema_object = _json_schema_object_holder;
            }
            else
                if (json_schema_object.ObjectType == JSON_TYPE.INVALID)
                {
                    json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName, GuessObjectListType(json_instance_object_list),
                        json_schema_object.Description, json_schema_object.IsRequired);
                }

            // The type is set before the elements are deep-copied, so AddObject clears the names
            // of array elements.
            _object_type = json_schema_object.ObjectType;
            // The copies stored here are not what gets validated: ProcessArrayType and
            // ProcessObjectType receive the caller's list, whose elements keep their names.
            AddObjects(json_instance_object_list);

            _object_name = json_schema_object.ObjectName;

            // A resolved type other than ARRAY or OBJECT skips both rule sets.
            if (_object_type == JSON_TYPE.ARRAY)
                ProcessArrayType(json_schema_object, json_instance_object_list);
            else if(_object_type == JSON_TYPE.OBJECT)
                    ProcessObjectType(json_schema_object, json_instance_object_list);
                    
            _my_json_schema_object = json_schema_object;
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Applies the object rules in this order: every member must have a name; the member count
        /// must lie within MinimumProperties and MaximumProperties; then come dependencies, extra
        /// members, required count and presence, the enum, and last the per-property type check. An
        /// object schema without a property list returns before any of these.
        /// </summary>
        private void ProcessObjectType(JsonSchemaObject json_schema_object, List<JsonInstanceObject> json_instance_object_list)
        {
            if (json_schema_object == null)
                throw new ArgumentException("JsonInstanceObject: The JSON schema argument cannot be null.");

            // Without declared properties nothing below runs, so the count, required and enum
            // rules are not applied for such a schema.
            if (json_schema_object.ObjectList == null || json_schema_object.ObjectList.Count < 0)
                return;

            // Every member must carry a name; an unnamed element, as found in an array list, stops
            // here.
            foreach(JsonInstanceObject instance_object in json_instance_object_list)
                if(string.IsNullOrEmpty(instance_object.ObjectName))
                {
                    if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                        _exception_string = "JsonInstanceObject: The '" + json_schema_object.ObjectName + "' JSON OBJECT instance list has an object that has a null/empty name.";
                    else
                        _exception_string = "JsonInstanceObject: The JSON OBJECT instance list has an object that has a null/empty name.";

                    throw new ArgumentException(_exception_string);
                }

            // Counts every member. Example: MinimumProperties 2 with one member throws here;
            // MaximumProperties 3 with four members throws just below.
            if(json_schema_object.MinimumProperties != null && json_instance_object_list.Count < json_schema_object.MinimumProperties)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The number of objects in JSON OBJECT instance list for '" + json_schema_object.ObjectName + "' is less than the value of the minimum properties specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The number of objects in JSON OBJECT instance list is less than  the minimum properties specified in the schema.";

                throw new ArgumentException(_exception_string);
            }

            if (json_schema_object.MaximumProperties != null && json_instance_object_list.Count > json_schema_object.MaximumProperties)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The number of objects in JSON OBJECT instance value for '" + json_schema_object.ObjectName + "' is greater than the value of the maximum properties specified in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The number of objects in JSON OBJECT instance value is greater than  the maximum properties specified in the schema.";

                throw new ArgumentException(_exception_string);
            }


            if (json_instance_object_list == null || json_instance_object_list.Count < 1)
            {
                if(!string.IsNullOrEmpty(json_schema_object.ObjectName))
                {
                    _exception_string = "JsonInstanceObject: The JSON instance object list for the '" + json_schema_object.ObjectName + "' object cannot be null/empty.";
                    throw new ArgumentException(_exception_string);
                }
                else throw new ArgumentException("JsonInstanceObject: The JSON instance object list cannot be null/empty.");
            }

            // Dependency rules run only when the schema lists at least one.
            if (json_schema_object.DependenciesObject != null && json_schema_object.DependenciesObject.ObjectList != null && json_schema_object.DependenciesObject.ObjectList.Count > 0)
                ValidateObjectDependencies(json_schema_object, json_instance_object_list);

            // Collects the property schemas flagged as required, for the count and presence checks
            // below.
            List<JsonSchemaObject> required_object_list = new List<JsonSchemaObject>();
            foreach (JsonSchemaObject schema_object in json_schema_object.ObjectList)
                if (schema_object.IsRequired)
                    required_object_list.Add(schema_object);

            // Extra members are detected by count, not by name: three members against two declared
            // properties trigger ValidateAdditionalProperties whatever their names, while two
            // members never do.
            if (json_instance_object_list.Count > json_schema_object.ObjectList.Count)
                ValidateAdditionalProperties(json_schema_object, json_instance_object_list);

            // Example: three required properties and two members throw here, before any names are
            // looked at.
            if (required_object_list != null && required_object_list.Count > json_instance_object_list.Count)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                {
                    _exception_string = "JsonInstanceObject: The number of objects in the JSON instance object list for the '" + json_schema_object.ObjectName + "' must be equal to the number of REQUIRED objects defined in the schema.";
                    throw new ArgumentException(_exception_string);
                }
                else throw new ArgumentException("JsonInstanceObject: The number of objects in the JSON instance object list must be equal to the number of " +
                        " REQUIRED objects defined in the schema.");
            }


            // Each required property with a non-empty name must appear among the members under
            // exactly that name; required schemas with empty names are skipped.
            if (required_object_list != null && required_object_list.Count > 0)
            {
                foreach (JsonSchemaObject required_object in required_object_list)
                    if (!string.IsNullOrEmpty(required_object.ObjectName) && !IsObjectExist(required_object.ObjectName, json_instance_object_list))
                    {
                        _exception_string = "JsonInstanceObject: The REQUIRED JSON schema object '" + required_object.ObjectName + "' is missing from the JSON data object list.";
                        throw new ArgumentException(_exception_string);
                    }
            }

            // Object enums are compared with IsObjectPropertiesEqual, which matches members by
            // name, so member order does not matter: {"a":1,"b":2} matches an enum entry
            // {"b":2,"a":1}.
            if (json_schema_object.EnumInstanceObject != null && json_schema_object.EnumInstanceObject.ObjectList != null && json_schema_object.EnumInstanceObject.ObjectList.Count > 0)
            {
                bool found = false;
                for (int i = 0; i < json_schema_object.EnumInstanceObject.ObjectList.Count; i++)
                {
                    found = IsObjectPropertiesEqual(json_schema_object.EnumInstanceObject.ObjectList[i].ObjectList, json_instance_object_list);
                    if (found)
                        break;
                }

                if (!found)
                {
                    if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                        _exception_string = "JsonInstanceObject: The JSON List values for the '" + json_schema_object.ObjectName + "' OBJECT schema " +
                            " do not correspond to any of enum values defined in the schema.";
                    else
                        _exception_string = "JsonInstanceObject: The JSON List values for the OBJECT schema correspond to any of enum values defined in the schema.";

                    throw new ArgumentException(_exception_string);
                }
            }

            // Runs last, once counts, names, dependencies and the enum have passed.
            ValidateObjectTypes(json_schema_object.ObjectName, json_schema_object, json_instance_object_list);
        }

        /// <summary>
        /// Applies the array rules in this order: MinimumItems and MaximumItems, then additional
        /// items, then, only when item schemas exist, uniqueness, per-position item checks and the
        /// enum. Also called recursively for nested array schemas.
        /// </summary>
        private void ProcessArrayType(JsonSchemaObject json_schema_object, List<JsonInstanceObject> json_instance_object_list)
        {
            // Example: MinimumItems 2 with one element throws here; MaximumItems 3 with four
            // elements throws just below.
            if (json_schema_object.MinimumItems != null && json_schema_object.MinimumItems > json_instance_object_list.Count)
            {
                _exception_string = "JsonInstanceObject: The number of objects in the JSON instance object list for the '" + json_schema_object.ObjectName + "' array object is less than the minimum number of items defined in the schema.";
                throw new ArgumentException(_exception_string);
            }

            if (json_schema_object.MaximumItems != null && json_schema_object.MaximumItems < json_instance_object_list.Count)
            {
                _exception_string = "JsonInstanceObject: The number of objects in the JSON instance object list for the '" + json_schema_object.ObjectName + "' array object is greater than the maximum number of items defined in the schema.";
                throw new ArgumentException(_exception_string);
            }

            // The additional-item check runs only when the elements do not all share one type and
            // there are more elements than item schemas. Example: [1, "a", 2] with one item schema
            // is checked; [1, 2, 3] with one item schema is not.
            if (!IsItemTypesUnique(json_instance_object_list) && json_schema_object.ObjectList != null && json_instance_object_list.Count > json_schema_object.ObjectList.Count)
                ValidateAdditionalItems(json_schema_object, json_instance_object_list);

            // Without item schemas, the uniqueness, positional and enum checks below are not
            // applied.
            if (json_schema_object.ObjectList == null || json_schema_object.ObjectList.Count < 1)
                return;

            if(json_schema_object.UniqueItems)
            {
                // Every pair i < j is compared with Equals once. Example: [1, 2, 1] fails on the
                // pair (0, 2).
                for (int i = 0; i < json_instance_object_list.Count; i++)
                    for (int j = i + 1; j < json_instance_object_list.Count; j++)
                        if (json_instance_object_list[i].Equals(json_instance_object_list[j]))
                        {
                            if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                                _exception_string = "JsonInstanceObject: The JSON instance element values for the  '" + json_schema_object.ObjectName + "' object array must be unique as defined in the schema.";
                            else
                                _exception_string = "JsonInstanceObject: The JSON instance element values for the object array must be unique as defined in the schema.";

                            throw new ArgumentException(_exception_string);
                        }
            }

            // Item schemas are matched to elements by position; a schema i of array or object type
            // with no element i falls to the item type check, which refuses the short array.
            for (int i = 0; i < json_schema_object.ObjectList.Count; i++)
            {
                // Item schema i of array type validates element i's own child list recursively,
                // and an exception from the nested call propagates unchanged. Any item schema that
                // is neither a container nor constrained sends the whole array to
                // ValidateArrayItemTypes, which checks all positions at once, so that call repeats
                // for each such item schema.
                if (json_schema_object.ObjectList[i].ObjectType == JSON_TYPE.ARRAY && i < json_instance_object_list.Count)
                {

                    ProcessArrayType(json_schema_object.ObjectList[i], json_instance_object_list[i].ObjectList);
                }
                else if (json_schema_object.ObjectList[i].ObjectType == JSON_TYPE.OBJECT && i < json_instance_object_list.Count)
                {
                    ProcessObjectType(json_schema_object.ObjectList[i], json_instance_object_list[i].ObjectList);
                }
                else if(json_schema_object.ObjectList[i].ObjectConstraint != JSON_CONSTRAINT_TYPE.INVALID)
                {
                    // A constrained item schema is applied to every element of the array, not just
                    // element i.
                    ValidateArrayItemConstraint(json_schema_object.ObjectList[i], json_instance_object_list);
                }
                else
                    ValidateArrayItemTypes(json_schema_object, json_instance_object_list);
            }

            // The array enum is positional: an entry matches only with the same length and
            // pairwise-equal elements, so [1, 2] matches [1, 2] but not [2, 1].
            if(json_schema_object.EnumInstanceObject != null && json_schema_object.EnumInstanceObject.ObjectList != null && json_schema_object.EnumInstanceObject.ObjectList.Count > 0)
            {
                bool found = false;
                for(int i =0; i < json_schema_object.EnumInstanceObject.ObjectList.Count; i ++)
                {
                    // A length mismatch rules this entry out without comparing any elements.
                    if (json_instance_object_list.Count != json_schema_object.EnumInstanceObject.ObjectList[i].ObjectList.Count)
                        found = false;

                    else
                        for (int j = 0; j < json_instance_object_list.Count; j++)
                        {
                            found = json_instance_object_list[j].Equals(json_schema_object.EnumInstanceObject.ObjectList[i].ObjectList[j]);
                            if (!found)
                                break;
                        }

                    if (found)
                        break;
                }

                if (!found)
                {
                    if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                        _exception_string = "JsonInstanceObject: The JSON instance value for the '" + json_schema_object.ObjectName + "' ARRAY schema object does not correspond to any of enum values defined in the schema.";
                    else
                        _exception_string = "JsonInstanceObject: The JSON instance value for the ARRAY schema object does not correspond to any of enum values defined in the schema.";

                    throw new ArgumentException(_exception_string);
                }
            }
        }

        /// <summary>
        /// Adds a deep copy of one child. Null children are skipped, so the stored list can be
        /// shorter than the input.
        /// </summary>
        private void AddObject(JsonInstanceObject json_instance_object)
        {
            if (json_instance_object == null)
                return;

            if(_object_list == null)
                _object_list = new List<JsonInstanceObject>();

            JsonInstanceObject deep_copy = CopyObject(json_instance_object);

            // Array elements lose their names; object members keep theirs.
            if(ObjectType == JSON_TYPE.ARRAY)
                deep_copy._object_name = string.Empty;

            _object_list.Add(deep_copy);
        }

        private void AddObjects(List<JsonInstanceObject> json_instance_object_list)
        {
            if (json_instance_object_list == null || json_instance_object_list.Count < 1)
                return;

            foreach (JsonInstanceObject instance_object in json_instance_object_list)
                AddObject(instance_object);
        }

        /// <summary>
        /// True when some member's name equals object_name exactly (ordinal, case-sensitive); an
        /// empty name or an empty list gives false.
        /// </summary>
        private bool IsObjectExist(string object_name, List<JsonInstanceObject> json_instance_object_list)
        {
            if (string.IsNullOrEmpty(object_name) || json_instance_object_list == null || json_instance_object_list.Count < 1)
                return false;

            foreach (JsonInstanceObject instance_object in json_instance_object_list)
                if (!string.IsNullOrEmpty(instance_object.ObjectName) && instance_object.ObjectName.Equals(object_name))
                    return true;

            return false;
        }

        /// <summary>
        /// Decides ARRAY versus OBJECT from the first element alone: an empty name means ARRAY.
        /// Example: a list whose first element is named "a" is OBJECT even if later elements are
        /// unnamed. A null list gives INVALID.
        /// </summary>
        private static JSON_TYPE GuessObjectListType(List<JsonInstanceObject> json_instance_object_list)
        {
            if (json_instance_object_list == null)
                return JSON_TYPE.INVALID;

            if (string.IsNullOrEmpty(json_instance_object_list[0].ObjectName))
                return JSON_TYPE.ARRAY;

            return JSON_TYPE.OBJECT;
        }


        /// <summary>
        /// Answers whether a schema admits a value of the given type. A typed schema is matched on
        /// type alone. A schema of type INVALID with a non-empty subschema list is decided by its
        /// constraint: NOT passes when no subschema accepts the value, ALLOF when all do, ONEOF
        /// when exactly one does, and ANYOF when at least one does. Anything else returns false.
        /// </summary>
        private bool IsValidJsonType(JsonSchemaObject json_schema_object, JSON_TYPE json_type, object instance_value)
        {
            if (json_schema_object == null)
                return false;

            // instance_value is not looked at on this path; the constructor's own checks cover the
            // value.
            if(json_schema_object.ObjectType != JSON_TYPE.INVALID && json_schema_object.ObjectType == json_type)
                return true;

            else if(json_schema_object.ObjectType == JSON_TYPE.INVALID && json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.NOT &&
                        json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0 )
            {
                // NOT records no subschema.
                foreach(JsonSchemaObject schema_object in json_schema_object.ObjectList)
                    if (IsValidJsonSchema(schema_object, instance_value))
                        return false;

                return true;

            }
            else if(json_schema_object.ObjectType == JSON_TYPE.INVALID  && json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ALLOF &&
                        json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0)
            {
                foreach (JsonSchemaObject schema_object in json_schema_object.ObjectList)
                {
                    // The subschema is recorded before each test, so after a pass the holder is
                    // the last subschema. Example: ALLOF [A, B] leaves B in the holder.
                    _json_schema_object_holder = schema_object;

                    if (!IsValidJsonSchema(schema_object, instance_value))
                        return false;
                }
               
                return true;
            }
            else if(json_schema_object.ObjectType == JSON_TYPE.INVALID &&  json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ONEOF &&
                json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0)
            {
                // Counting stops at two matches. Example: a value accepted by A and C of [A, B, C]
                // reaches 2 at C, and the result is false. A value accepted only by B returns true
                // with B recorded.
                int found = 0;
                foreach (JsonSchemaObject schema_object in json_schema_object.ObjectList)
                {
                    if(IsValidJsonSchema(schema_object, instance_value))
                    {
                        found++;
                        _json_schema_object_holder = schema_object;
                    }
                    if (found > 1)
                        break;
                }

                if (found == 1)
                    return true;

            }
            else if(json_schema_object.ObjectType == JSON_TYPE.INVALID && json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ANYOF &&
                json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0)
            {
                // The first accepting subschema wins and is recorded, so subschema order decides
                // which one replaces the outer schema.
                foreach(JsonSchemaObject schema_object in json_schema_object.ObjectList)
                    if(IsValidJsonSchema(schema_object, instance_value))
                    {
                        _json_schema_object_holder = schema_object;

                        return true;
                    }

            }

            // Reached for a typed schema of another type, for a type-less schema without a
            // recognised constraint or subschemas, and for a ONEOF with zero or several matches.
            return false;
        }

        /// <summary>
        /// Tests a value against one subschema by building a throwaway instance with the matching
        /// constructor; any exception, including one from nested validation, counts as a mismatch.
        /// The value's runtime type is identified by its type name, so only the boxed types named
        /// below are accepted. Each test object has its own holder, so nested combinators are
        /// resolved independently.
        /// </summary>
        private bool IsValidJsonSchema(JsonSchemaObject json_schema_object, object instance_value)
        {
            // A null value fits only a NULL schema.
            if (json_schema_object == null || (instance_value == null && json_schema_object.ObjectType != JSON_TYPE.NULL))
                return false;

            List<JsonInstanceObject> instance_object_list = null;
            bool is_valid = false;
            try
            {
                switch (json_schema_object.ObjectType)
                {
                    case JSON_TYPE.ARRAY:
                        // The value must be exactly a List<JsonInstanceObject>, and the list must
                        // look like an array (unnamed first element) before the full array
                        // validation is tried.
                        if (instance_value.GetType().ToString().Equals("System.Collections.Generic.List`1[JsonEngine.JsonInstanceObject]"))
                        {
                            instance_object_list = (List<JsonInstanceObject>)instance_value;
                            if (GuessObjectListType(instance_object_list) == JSON_TYPE.ARRAY)
                            {
                                JsonInstanceObject test_object = new JsonInstanceObject(json_schema_object, instance_object_list);
                                is_valid = true;
                            }
                        }
                        break;

                    case JSON_TYPE.BOOLEAN:
                        if (instance_value.GetType().ToString().Equals("System.Boolean"))
                        {
                            JsonInstanceObject test_object = new JsonInstanceObject(json_schema_object, Convert.ToBoolean(instance_value));
                            is_valid = true;
                        }
                        break;

                    case JSON_TYPE.INTEGER:
                        // INTEGER accepts Int32 and Int64 boxes; a double such as 3.0 never
                        // matches.
                        if (instance_value.GetType().ToString().Equals("System.Int64") || instance_value.GetType().ToString().Equals("System.Int32"))
                        {
                            JsonInstanceObject test_object = new JsonInstanceObject(json_schema_object, Convert.ToInt64(instance_value));
                            is_valid = true;
                        }
                        break;

                    case JSON_TYPE.NUMBER:
                        // NUMBER also accepts integer boxes, converted to double, so an integer
                        // value can satisfy a NUMBER subschema through the double constructor.
                        if (instance_value.GetType().ToString().Equals("System.Double") || instance_value.GetType().ToString().Equals("System.Int64")
                            || instance_value.GetType().ToString().Equals("System.Int32"))
                        {
                            JsonInstanceObject test_object = new JsonInstanceObject(json_schema_object, Convert.ToDouble(instance_value));
                            is_valid = true;
                        }

                        break;

                    case JSON_TYPE.NULL:
                        // NULL accepts only a null value; the check above rejects null for the
                        // other schemas.
                        is_valid = instance_value == null;
                        break;

                    case JSON_TYPE.STRING:
                        // Only a System.String box reaches the string constructor; the blank,
                        // length, enum and pattern rules then decide.
                        if (instance_value.GetType().ToString().Equals("System.String"))
                        {
                            JsonInstanceObject test_object = new JsonInstanceObject(json_schema_object, Convert.ToString(instance_value));
                            is_valid = true;
                        }
                        break;


                    case JSON_TYPE.OBJECT:
                        if (instance_value.GetType().ToString().Equals("System.Collections.Generic.List`1[JsonEngine.JsonInstanceObject]"))
                        {
                            instance_object_list = (List<JsonInstanceObject>)instance_value;                  
                            // An OBJECT subschema needs a list whose first element is named.
                            if (GuessObjectListType(instance_object_list) == JSON_TYPE.OBJECT)
                            {
                                JsonInstanceObject test_object = new JsonInstanceObject(json_schema_object, instance_object_list);
                                is_valid = true;
                            }
                        }
                        break;

                }
            }
            catch
            {
                // The exception message is discarded; only pass or fail is reported.
                is_valid = false;
            }

            return is_valid;
        }

        /// <summary>
        /// Checks each declared property against the member of the same name. A present member must
        /// satisfy IsValidJsonType with its own type and value; a missing member is an error only
        /// when the property is required. For a typed property schema this compares types alone,
        /// while a combinator property schema test-builds the member's value against its
        /// subschemas.
        /// </summary>
        private void ValidateObjectTypes(string object_name, JsonSchemaObject json_schema_object_properties, List<JsonInstanceObject> json_instance_object_list)
        {
            // An empty or missing member list, or a missing schema, is reported as a failure
            // rather than skipped.
            if(json_instance_object_list == null || json_instance_object_list.Count < 1 || json_schema_object_properties == null)
            {
                if (!string.IsNullOrEmpty(object_name))
                {
                    _exception_string = "JsonInstanceObject: Unable to verify the JSON instance types for the '" + object_name + "' object as defined in the schema.";
                    throw new ArgumentException(_exception_string);
                }
                else
                    throw new ArgumentException("JsonInstanceObject: Unable to verify the JSON instance types defined in the schema");

            }

            if (json_schema_object_properties.ObjectList == null || json_schema_object_properties.ObjectList.Count < 1)
                return;

            JsonInstanceObject instance_object = null;
            foreach(JsonSchemaObject schema_object in json_schema_object_properties.ObjectList)
            {
                // Lookup is by property name; a property with no member of that name yields null.
                instance_object = JsonUtility.GetInstanceObject(schema_object.ObjectName, json_instance_object_list);

                if(instance_object != null)
                {
                    if (!IsValidJsonType(schema_object, instance_object.ObjectType, GetInstanceValue(instance_object)))
                    {
                        _exception_string = "JsonInstanceObject: The JSON type for the '" + schema_object.ObjectName + "' object in the JSON data object list is not consistent with the type defined in the schema.";
                        throw new ArgumentException(_exception_string);
                    }
                }
                else
                    if(schema_object.IsRequired)
                    {
                        _exception_string = "JsonInstanceObject: The '" + schema_object.ObjectName + "' object in the JSON data object list cannot be null.";
                        throw new ArgumentException(_exception_string);
                    }
            }
        }
        /// <summary>
        /// Handles members beyond the declared property count. With AdditionalPropertiesBool false
        /// and no additional-property schemas, any extra member fails. With such schemas, each
        /// extra member is paired by offset and checked, and pattern properties are applied
        /// afterwards if defined.
        /// </summary>
        private void ValidateAdditionalProperties(JsonSchemaObject json_schema_object, List<JsonInstanceObject> json_instance_object_list)
        {
            if (!json_schema_object.AdditionalPropertiesBool && (json_schema_object.AdditionalPropertiesList == null || json_schema_object.AdditionalPropertiesList.Count < 1))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The number of objects in the JSON instance OBJECT list for the '" + json_schema_object.ObjectName + "' must be equal to the number of objects defined in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The number of objects in the JSON instance OBJECT list must be equal to the number of objects defined in the schema.";

                throw new ArgumentException(_exception_string);
            }

            if (json_schema_object.AdditionalPropertiesList != null && json_schema_object.AdditionalPropertiesList.Count > 0)
            {
                int index = -1;
                JsonSchemaObject current_schema_object_properties;
                // Extra members are chosen by position, as the members at and after index
                // ObjectList.Count, whatever their names. Example: 2 declared properties, 5
                // members and 2 additional schemas pair members 2, 3 and 4 with schemas 0, 1 and
                // then 0 again.
                for (int i = json_schema_object.ObjectList.Count; i < json_instance_object_list.Count; i++ )
                {
                    index = i - json_schema_object.ObjectList.Count;
                    if (index > json_schema_object.AdditionalPropertiesList.Count - 1)
                        current_schema_object_properties = json_schema_object.AdditionalPropertiesList[0];
                    else
                        current_schema_object_properties = json_schema_object.AdditionalPropertiesList[index];


                    // A member that fails its paired schema throws.
                    if (!IsValidJsonType(current_schema_object_properties, json_instance_object_list[i].ObjectType, GetInstanceValue(json_instance_object_list[i])))
                        if (index > json_schema_object.AdditionalPropertiesList.Count - 1 ||
                            (index <= json_schema_object.AdditionalPropertiesList.Count - 1 && 
                            !IsValidJsonType(current_schema_object_properties, json_instance_object_list[i].ObjectType, GetInstanceValue(json_instance_object_list[i]))))
                        {
                            if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                                _exception_string = "ValidateAdditionalProperties: The JSON instance value type for the '" + json_schema_object.ObjectName + "' JSON OBJECT item does not match the type defined in the schema.";
                            else
                                _exception_string = "ValidateAdditionalProperties: An element in the JSON OBJECT item has a type that does not match the element type defined in the schema.";

                            throw new ArgumentException(_exception_string);
                        }
                }

            }

            // Reached only when extra members are allowed, since the disallowed case threw above.
            if (json_schema_object.PatternProperties != null && json_schema_object.PatternProperties.ObjectList != null && json_schema_object.PatternProperties.ObjectList.Count > 0)
                ValidatePatternProperties(json_schema_object, json_instance_object_list);
        }

        /// <summary>
        /// Re-validates each extra member (by position past the declared properties) against the
        /// first pattern schema whose name, read as a regular expression, matches the member name;
        /// members with no matching pattern are left alone. The member's value is rebuilt with the
        /// constructor for the pattern's type, and any failure is reported as one ArgumentException
        /// naming both the member and the pattern.
        /// </summary>
        private void ValidatePatternProperties(JsonSchemaObject json_schema_object, List<JsonInstanceObject> json_instance_object_list)
        {
            if (json_schema_object == null || json_schema_object.PatternProperties == null || json_schema_object.PatternProperties.ObjectList == null || json_schema_object.PatternProperties.ObjectList.Count < 1)
                return;

            JsonSchemaObject object_pattern = null;
            int index = -1;

            for(int i =  json_schema_object.ObjectList.Count; i < json_instance_object_list.Count; i++)
            {
                index = i - json_schema_object.ObjectList.Count;

                object_pattern = GetMatchingPattern(json_schema_object, json_instance_object_list[i].ObjectName);
                if(object_pattern != null)
                {
                    bool pass = true;
                    try
                    {
                        // The value field read follows the pattern's type, not the member's. A
                        // member of another kind supplies an empty or null field, which the typed
                        // constructor rejects unless the pattern has a default; a NULL member
                        // under a STRING pattern supplies its stored text "null".
                        switch (object_pattern.ObjectType)
                        {
                            case JSON_TYPE.NUMBER:
                                new JsonInstanceObject(object_pattern, json_instance_object_list[i].ObjectDoubleValue);
                                break;

                            case JSON_TYPE.INTEGER:
                                new JsonInstanceObject(object_pattern, json_instance_object_list[i].ObjectIntegerValue);
                                break;

                            case JSON_TYPE.BOOLEAN:
                                new JsonInstanceObject(object_pattern, json_instance_object_list[i].ObjectBooleanValue);
                                break;

                            case JSON_TYPE.STRING:
                                new JsonInstanceObject(object_pattern, json_instance_object_list[i].ObjectStringValue);
                                break;

                            case JSON_TYPE.NULL:
                                // A NULL pattern accepts only a NULL member; the thrown Exception
                                // is caught below like any other failure.
                                if (json_instance_object_list[i].ObjectType != JSON_TYPE.NULL)
                                    throw new Exception();
                                new JsonInstanceObject(object_pattern);
                                break;

                            case JSON_TYPE.ARRAY:
                                new JsonInstanceObject(object_pattern, json_instance_object_list[i].ObjectList);
                                break;

                            case JSON_TYPE.OBJECT:
                                new JsonInstanceObject(object_pattern, json_instance_object_list[i].ObjectList);
                                break;
                        }
                    }
                    catch
                    {
                        // Any exception, whatever its message, marks the member as failing.
                        pass = false;
                    }

                    if (!pass)
                        throw new ArgumentException(
                            "ValidatePatternProperties: The '" + json_instance_object_list[i].ObjectName + "' instance value is not consistent with the schema defined for the '" + object_pattern.ObjectName + "' object");
                }
            }
        }

        /// <summary>
        /// Returns the first pattern schema, in list order, whose ObjectName matches object_name as
        /// a regular expression. Unlike the string pattern check, the match is unanchored, so "id"
        /// matches "user_id". Returns null when nothing matches or the name is empty.
        /// </summary>
        private JsonSchemaObject GetMatchingPattern(JsonSchemaObject json_schema_object, string object_name)
        {
            if (json_schema_object == null || json_schema_object.PatternProperties == null || json_schema_object.PatternProperties.ObjectList == null ||
                json_schema_object.PatternProperties.ObjectList.Count < 1 || string.IsNullOrEmpty(object_name))
                return null;

            foreach (JsonSchemaObject schema_object in json_schema_object.PatternProperties.ObjectList)
            {
                if (Regex.Match(object_name, schema_object.ObjectName).Success)
                    return schema_object;
            }

            return null;
        }

        /// <summary>
        /// For each dependency entry whose own name is present among the members, every object it
        /// lists must also be present, and that member's schema must be BasicEquals to the listed
        /// schema. Entries whose name is absent impose nothing.
        /// </summary>
        private void ValidateObjectDependencies(JsonSchemaObject json_schema_object, List<JsonInstanceObject> json_instance_object_list)
        {
            foreach(JsonSchemaObject schema_object in json_schema_object.DependenciesObject.ObjectList)
            {
                if (!IsObjectExist(schema_object.ObjectName, json_instance_object_list))
                    continue;

                JsonInstanceObject instance_object = null;
                foreach(JsonSchemaObject dependent_object in schema_object.ObjectList)
                {
                    instance_object = JsonUtility.GetInstanceObject(dependent_object.ObjectName, json_instance_object_list);
                    if (instance_object == null)
                        throw new ArgumentException("ValidateObjectDependencies: The '" + schema_object.ObjectName + "' schema object is dependent on a missing object instance named '" + dependent_object.ObjectName + "'.");

                    // Compares the schema the member was actually built with, which after
                    // combinator substitution may differ from the schema declared for it.
                    if(!instance_object.MySchemaObject.BasicEquals(dependent_object))
                        throw new ArgumentException("ValidateObjectDependencies: A schema mismatch between the '" + dependent_object.ObjectName + "' schema object and its associated instance value is detected.");
                }
            }
        }
        /// <summary>
        /// Checks the array positionally against its item schemas: there must be at least as many
        /// elements as item schemas, and element i must have exactly the type of schema i. Example:
        /// [STRING, INTEGER] accepts ["a", 3, true] and rejects [3, "a"]. An INTEGER element under
        /// a NUMBER item schema also fails, since types are compared for equality.
        /// </summary>
        private void ValidateArrayItemTypes(JsonSchemaObject json_schema_object, List<JsonInstanceObject> json_instance_object_list)
        {
            if (json_instance_object_list == null || json_instance_object_list.Count < 1 || json_schema_object == null)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                {
                    _exception_string = "ValidateArrayItemTypes: Unable to verify the JSON instance types for the '" + json_schema_object.ObjectName + "' object as defined in the schema.";
                    throw new ArgumentException(_exception_string);
                }else
                throw new ArgumentException("ValidateArrayItemTypes: JsonInstanceObject: Unable to verify the JSON instance types defined in the schema.");

            }

            if (json_schema_object.ObjectList == null || json_schema_object.ObjectList.Count < 1)
                return;

            List<JsonSchemaObject> array_item_list = new List<JsonSchemaObject>();
            // Copies the item schemas, rejecting null entries.
            foreach (JsonSchemaObject schema_object in json_schema_object.ObjectList)
            {
                if (schema_object == null)
                {
                    if(!string.IsNullOrEmpty(schema_object.ObjectName))
                        _exception_string = "ValidateArrayItemTypes: The JSON Object  " + schema_object.ObjectName + " in the JSON ARRAY" + json_schema_object.ObjectName + " cannot be null.";
                    else
                        _exception_string = "ValidateArrayItemTypes: The JSON Object in the JSON ARRAY cannot be null.";

                    throw new ArgumentException(_exception_string);
                }

                array_item_list.Add(schema_object);
            }

            if (array_item_list == null || array_item_list.Count < 1)
                return;

            // Example: three item schemas and two elements throw here.
            if (array_item_list.Count > json_instance_object_list.Count)
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "ValidateArrayItemTypes: The number of items in the instance list must be greater than or equal to the the number of items defined for the " + json_schema_object.ObjectName + " array in the schema";
                else
                    _exception_string = "ValidateArrayItemTypes: The number of items in the instance list must be greater than or equal to the the number of items defined for the array in the schema";

                throw new ArgumentException(_exception_string);
            }

            // Elements past the item-schema count are not examined in this loop.
            for (int i = 0; i < array_item_list.Count; i++)
            {
                if (json_instance_object_list[i] == null)
                {
                    _exception_string = "ValidateArrayItemTypes: The JSON instance Object in the JSON ARRAY cannot be null";
                    throw new ArgumentException(_exception_string);
                }

                if (array_item_list[i].ObjectType != json_instance_object_list[i].ObjectType)
                {
                    if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                        _exception_string = "ValidateArrayItemTypes: The JSON instance value type for the '" + json_schema_object.ObjectName + "' array item does not match the type defined in the schema.";
                    else
                        _exception_string = "ValidateArrayItemTypes: An element in the array item has a type that does not match the element type defined in the schema.";

                    throw new ArgumentException(_exception_string);
                }
            }
        }

        /// <summary>
        /// Mirrors ValidateAdditionalProperties for array elements, without pattern handling. Extra
        /// elements fail when AdditionalItemsBool is false and no additional-item schemas exist;
        /// otherwise each extra element is tested against its paired schema.
        /// </summary>
        private void ValidateAdditionalItems(JsonSchemaObject json_schema_object, List<JsonInstanceObject> json_instance_object_list)
        {
            if (!json_schema_object.AdditionalItemsBool && (json_schema_object.AdditionalItemsList == null || json_schema_object.AdditionalItemsList.Count < 1))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                    _exception_string = "JsonInstanceObject: The number of objects in the JSON instance ARRAY list for the '" + json_schema_object.ObjectName + "' must be equal to the number of objects defined in the schema.";
                else
                    _exception_string = "JsonInstanceObject: The number of objects in the JSON instance ARRAY list must be equal to the number of objects defined in the schema.";

                throw new ArgumentException(_exception_string);
            }

            if (json_schema_object.AdditionalItemsList != null && json_schema_object.AdditionalItemsList.Count > 0)
            {
                int index = -1;

                // Extra items are paired with additional-item schemas by offset; as for
                // properties, once the offset runs past that list the first schema is reused.
                for (int i = json_schema_object.ObjectList.Count; i < json_instance_object_list.Count; i++)
                {
                    // Example: 1 item schema, 2 additional-item schemas and 5 elements pair
                    // elements 1 and 2 with schemas 0 and 1, and elements 3 and 4 with schema 0.
                    index = i - json_schema_object.ObjectList.Count;
                    if (index > json_schema_object.AdditionalItemsList.Count - 1)
                        index = 0;

                    if (!IsValidJsonType(json_schema_object.AdditionalItemsList[index], json_instance_object_list[i].ObjectType, GetInstanceValue(json_instance_object_list[i])))
                    {
                        if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                            _exception_string = "ValidateAdditionalItems: The JSON instance value type for the '" + json_schema_object.ObjectName + "' JSON ARRAY item does not match the type defined in the schema.";
                        else
                            _exception_string = "ValidateAdditionalItems: An element in the JSON ARRAY item has a type that does not match the element type defined in the schema.";

                        throw new ArgumentException(_exception_string);
                    }
                }
            }
        }

        /// <summary>
        /// Applies one constrained item schema to every element's value. Passing INVALID as the
        /// type means a schema with a concrete type never passes here; only the NOT, ALLOF, ONEOF
        /// or ANYOF branch of IsValidJsonType can accept.
        /// </summary>
        private void ValidateArrayItemConstraint(JsonSchemaObject json_schema_object, List<JsonInstanceObject> json_instance_object_list)
        {
            foreach(JsonInstanceObject instance_object in json_instance_object_list)
            if (!IsValidJsonType(json_schema_object, JSON_TYPE.INVALID, instance_object.ObjectValue))
            {
                if (!string.IsNullOrEmpty(json_schema_object.ObjectName))
                {
                    _exception_string = "ValidateArrayItemConstraint: Unable to verify the JSON instance types for the '" + json_schema_object.ObjectName + "' object as defined in the schema.";
                    throw new ArgumentException(_exception_string);
                }
                else
                    throw new ArgumentException("ValidateArrayItemConstraint: JsonInstanceObject: Unable to verify the JSON instance types defined in the schema.");
            }
        }

        /// <summary>
        /// Returns true when every element has the same ObjectType, and also for an empty or null
        /// list. Example: [1, 2] gives true; [1, "a"] gives false.
        /// </summary>
        private bool IsItemTypesUnique(List<JsonInstanceObject> json_instance_object_list)
        {
            if (json_instance_object_list == null)
                return true;

            // Returns false on the first pair with differing types.
            for (int i = 0; i < json_instance_object_list.Count; i++)
                for (int j = i + 1; j < json_instance_object_list.Count; j++)
                    if (json_instance_object_list[i].ObjectType != json_instance_object_list[j].ObjectType)
                        return false;

            return true;       
        }

        #endregion

        #region IEquatable<JsonInstanceObject> MEMBERS

        /// <summary>
        /// Value equality. The same reference is equal; otherwise the types must match, the names
        /// must match when both are non-empty, and the values are compared by type. So an array
        /// element, whose name is cleared, can equal a named member with the same value. A type
        /// without a case below, such as INVALID, compares unequal.
        /// </summary>
        public bool Equals(JsonInstanceObject other_object)
        {
            if (other_object == null)
                return false;

            if((Object)this == (Object)other_object)
                return true;

            if(other_object.ObjectType != ObjectType)
                return false;

            if(!string.IsNullOrEmpty(ObjectName) && !string.IsNullOrEmpty(other_object.ObjectName) && !ObjectName.Equals(other_object.ObjectName))
                return false;
           
           bool is_equal = false;
           switch(ObjectType)
            {
                case JSON_TYPE.NUMBER:
                    // Exact comparison of the nullable doubles.
                    is_equal = ObjectDoubleValue.Equals(other_object.ObjectDoubleValue);
                    break;

                case JSON_TYPE.INTEGER:
                    is_equal = ObjectIntegerValue.Equals (other_object.ObjectIntegerValue);
                    break;

                case JSON_TYPE.STRING:
                    // Ordinal, case-sensitive comparison.
                    is_equal = ObjectStringValue.Equals (other_object.ObjectStringValue);
                    break;

                case JSON_TYPE.BOOLEAN:
                    is_equal = ObjectBooleanValue.Equals(other_object.ObjectBooleanValue);
                    break;

                case JSON_TYPE.ARRAY:
                    // Arrays compare element by element in order; objects, below, compare by
                    // member name.
                    is_equal = IsListEqual(ObjectList, other_object.ObjectList);
                    break;

                case JSON_TYPE.OBJECT:
                    is_equal = IsObjectPropertiesEqual(ObjectList, other_object.ObjectList);
                    break;

                case JSON_TYPE.NULL:
                    // NULL instances carry no value, so matching type and name are enough.
                    is_equal =true;
                    break;
            }

            return is_equal;
        }

        /// <summary>
        /// Two null lists are equal; a single null list is not. Otherwise the lengths must match
        /// and elements are compared pairwise by position. Example: [1, 2] and [2, 1] are unequal.
        /// </summary>
        private bool IsListEqual(List<JsonInstanceObject> json_instance_list_a, List<JsonInstanceObject> json_instance_list_b)
        {
            if (json_instance_list_a == null && json_instance_list_b == null)
                return true;

            if (json_instance_list_a == null && json_instance_list_b != null)
                return false;

            if (json_instance_list_a != null && json_instance_list_b == null)
                return false;

            if (json_instance_list_a.Count != json_instance_list_b.Count)
                return false;

            for (int i = 0; i < json_instance_list_a.Count; i++)
                if (!json_instance_list_a[i].Equals(json_instance_list_b[i]))
                    return false;

            return true;
        }

        /// <summary>
        /// Order-insensitive comparison: the lengths must match, and each member of list a must
        /// find a member of the same name in list b that Equals it. Example: {"a":1,"b":2} equals
        /// {"b":2,"a":1}, while {"a":1} and {"c":1} are unequal.
        /// </summary>
        private bool IsObjectPropertiesEqual(List<JsonInstanceObject> json_instance_list_a, List<JsonInstanceObject> json_instance_list_b)
        {
            if (json_instance_list_a == null && json_instance_list_b == null)
                return true;

            if (json_instance_list_a == null && json_instance_list_b != null)
                return false;

            if (json_instance_list_a != null && json_instance_list_b == null)
                return false;

            if (json_instance_list_a.Count != json_instance_list_b.Count)
                return false;

            JsonInstanceObject other_object = null;
            foreach(JsonInstanceObject instance_object in json_instance_list_a)
            {
                other_object = JsonUtility.GetInstanceObject(instance_object.ObjectName, json_instance_list_b);
                if (other_object == null || !other_object.Equals(instance_object))
                    return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Same mapping as the ObjectValue property, applied to another instance. The result is
        /// what IsValidJsonType passes down to IsValidJsonSchema, whose type-name checks rely on
        /// nullables boxing to their underlying type. A null instance or a NULL type gives null.
        /// </summary>
        private object GetInstanceValue(JsonInstanceObject json_instance)
        {
            if (json_instance == null)
                return null;

            object instance_value = null;
            switch (json_instance.ObjectType)
            {
                case JSON_TYPE.ARRAY:
                    instance_value = json_instance.ObjectList;
                    break;

                case JSON_TYPE.BOOLEAN:
                    instance_value = json_instance.ObjectBooleanValue;
                    break;

                case JSON_TYPE.INTEGER:
                    instance_value = json_instance.ObjectIntegerValue ;
                    break;

                case JSON_TYPE.NUMBER:
                    instance_value = json_instance.ObjectDoubleValue;
                    break;

                case JSON_TYPE.NULL:
                    break;

                case JSON_TYPE.STRING:
                    instance_value = json_instance.ObjectStringValue;
                    break;

                case JSON_TYPE.OBJECT:
                    instance_value = json_instance.ObjectList;
                    break;
            }

            return instance_value;
        }


        #region PUBLIC UTILITIES

        /// <summary>
        /// Renders an instance as text recursively. It writes name and type lines, a value line for
        /// scalars (NULL shows the stored "null"), and a separator of asterisks for containers or
        /// dashes for scalars. Each child is then printed the same way, followed by an extra
        /// newline.
        /// </summary>
        public static string PrintObject(JsonInstanceObject json_instance_object)
        {
            if (json_instance_object == null)
                return string.Empty;

            StringBuilder buffer = new StringBuilder();
            buffer.Append("Name: " + json_instance_object.ObjectName + "\n");
            buffer.Append("Type: " + json_instance_object.ObjectType + "\n");

            if (json_instance_object.ObjectType == JSON_TYPE.STRING)
                buffer.Append("Value: " + json_instance_object.ObjectStringValue + "\n");
            else if (json_instance_object.ObjectType == JSON_TYPE.BOOLEAN)
                buffer.Append("Value: " + json_instance_object.ObjectBooleanValue + "\n");
            else if(json_instance_object.ObjectType == JSON_TYPE.NUMBER)
                buffer.Append("Value: " + json_instance_object.ObjectDoubleValue + "\n");
            else if(json_instance_object.ObjectType == JSON_TYPE.INTEGER)
                buffer.Append("Value: " + json_instance_object.ObjectIntegerValue + "\n");
            else if(json_instance_object.ObjectType == JSON_TYPE.NULL)
                buffer.Append("Value: " + json_instance_object.ObjectStringValue + "\n");


            if (json_instance_object.ObjectType == JSON_TYPE.ARRAY || 
                json_instance_object.ObjectType == JSON_TYPE.OBJECT)
                buffer.Append("******************************************** \n");
            else
                buffer.Append("-------------------------------------------------------------------- \n");

            if(json_instance_object.ObjectList != null && json_instance_object.ObjectList.Count > 0)
            {
                foreach(JsonInstanceObject instance_object in json_instance_object.ObjectList)
                    buffer.Append(PrintObject(instance_object) + "\n");
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Concatenates PrintObject for each element, each followed by a newline; a null or empty
        /// list gives an empty string.
        /// </summary>
        public static string PrintObjects(List<JsonInstanceObject> json_instance_object_list)
        {
            StringBuilder buffer = new StringBuilder();

            if(json_instance_object_list != null && json_instance_object_list.Count > 0)
            {
                foreach (JsonInstanceObject instance_object in json_instance_object_list)
                    buffer.Append(PrintObject(instance_object) + "\n");
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Deep copy. A blank NULL instance is made from a throwaway NULL schema, which passes the
        /// NULL constructor's checks without a value. Every value field, the name, the type and the
        /// schema are then overwritten from the source, and children are copied recursively. The
        /// source's exception text and holder are not copied.
        /// </summary>
        public static JsonInstanceObject CopyObject(JsonInstanceObject json_instance_object)
        {
            if (json_instance_object == null)
                return null;

            JsonInstanceObject deep_copy = new JsonInstanceObject(new JsonSchemaObject(string.Empty, JSON_TYPE.NULL, string.Empty, false));
            deep_copy._object_name = json_instance_object._object_name;
            deep_copy._object_type = json_instance_object._object_type;

            deep_copy._object_string_value = json_instance_object._object_string_value;
            deep_copy._object_integer_value = json_instance_object._object_integer_value;
            deep_copy._object_double_value = json_instance_object._object_double_value;
            deep_copy._object_boolean_value = json_instance_object._object_boolean_value;
            // The copy keeps the source's schema, so checks that compare MySchemaObject still pass.
            deep_copy._my_json_schema_object = json_instance_object._my_json_schema_object;

            // An empty child list is not recreated, so the copy's list is null.
            if (json_instance_object._object_list == null || json_instance_object._object_list.Count < 1)
                return deep_copy;

            deep_copy._object_list = new List<JsonInstanceObject>();
            // Null children stay null in the copy, unlike AddObject, which drops them.
            foreach (JsonInstanceObject instance_object in json_instance_object._object_list)
            {
                deep_copy._object_list.Add(CopyObject(instance_object));
            }

            return deep_copy;
        }

        /// <summary>
        /// Renames in place without any schema check; MySchemaObject keeps its schema as it was.
        /// </summary>
        public static void SetObjectName(string new_name, JsonInstanceObject json_instance_object)
        {
            if (json_instance_object == null)
                return;

            json_instance_object._object_name = new_name;
        }

        /// <summary>
        /// Returns the node itself if its name matches exactly; otherwise the search continues in
        /// its child list through the list overload. Returns null when the name is empty or the
        /// node is null.
        /// </summary>
        public static JsonInstanceObject FindInstanceObjectByName(string object_name, JsonInstanceObject json_instance_object)
        {
            if (string.IsNullOrEmpty(object_name) || json_instance_object == null)
                return null;

            if (!string.IsNullOrEmpty(json_instance_object.ObjectName) && json_instance_object.ObjectName.Equals(object_name))
                return json_instance_object;

            else return FindInstanceObjectByName(object_name, json_instance_object.ObjectList);

        }

        /// <summary>
        /// Delegates to JsonUtility.GetInstanceObject.
        /// </summary>
        public static JsonInstanceObject FindInstanceObjectByName(string object_name, List<JsonInstanceObject> json_instance_object_list)
        {
            return JsonUtility.GetInstanceObject(object_name, json_instance_object_list);
        }

        #endregion
    }

}
