using System;
using System.Text;
using System.Collections.Generic;
using JsonUtilities;

namespace JsonEngine
{
    /// <summary>
    /// This is the class representing a JSON schema object.
    /// A Json Schema is basically composed of this type of smaller entities.
    /// In other words, the smallest block of a Json Schema that we can represent.
    ///  
    /// </summary>
    public class JsonSchemaObject : IEquatable<JsonSchemaObject>
    {
        /// <summary>
        /// Property denoting the parent object.
        /// This is set only if this object is as a child object in a parent object.
        /// For  example, if this JsonSchemaObject is a property as a child of an JsonSchemaObject object
        /// the parent object is denoted by this property. Null value indicates this not set,
        /// causing some Json engine operations to fail . 
        /// </summary>
        public JsonSchemaObject ParentObject { get { return _parent_object; } }

        /// <summary>
        /// Property to get the JsonInstance object representing this schema object
        /// </summary>
        public JsonInstanceObject MyInstanceObject { get { return _my_instance_object; } }

        /// <summary>
        /// Property to get the name of this JsonSchemaObject,
        /// Empty string indicates Invalid object name. 
        /// </summary>
        public string ObjectName { get { return _object_name; } }

        /// <summary>
        /// Property to get the JSON type of this object,
        /// JSON_TYPE.INVALID is an invalid JsonSchemaObject 
        /// </summary>
        public JSON_TYPE ObjectType { get { return _object_type; } }

        /// <summary>
        /// Property to get a list of JsonSchemaObject that compose this parent
        /// JsonSchemaObject. Only for ObjectType equal to JSON_TYPE.OBJECT or JSON_TYPE.ARRAY,
        /// otherwise, this list is null.  
        /// </summary>
        public List<JsonSchemaObject> ObjectList { get { return _object_list; } }

        /// <summary>
        /// Property to get the Definitions JSON Object.
        /// A Definitions is a special JSON object that usually contains child objects 
        /// that can be referenced by other bigger schema objects.
        /// For example, a shipping address JSon object type might refer to a 
        /// common address segment in the Definitions object by the schema URI.
        /// </summary>
        public JsonSchemaObject Definitions { get { return _definitions; } }

        /// <summary>
        /// Property to get the constraint of this object.
        /// The constraint defines how the child JSON objects that constitute 
        /// this parent object behaves. 
        /// </summary>
        public JSON_CONSTRAINT_TYPE ObjectConstraint { get { return _object_constraint; } }
        
        /// <summary>
        /// Property to get whether a JSON schema object is required in 
        /// instance JSON text representing this object.
        /// By default all JSON schema objects are not required.
        /// </summary>
        public bool IsRequired { get { return _is_required; } set { _is_required = value; } }

        /// <summary>
        /// This is the additional item flag for JSON ARRAY type objects.
        /// The default value of this property is TRUE.
        /// </summary>
        public bool AdditionalItemsBool { get { return _additional_items_bool; } }

        /// <summary>
        /// The list of JSON schema objects to be used to validate
        /// the items of a JSON ARRAY type object during schema object 
        /// validation with JSON instance object.
        /// This is only valid when ObjectType == JSON_TYPE.ARRAY.
        /// </summary>
        public List<JsonSchemaObject> AdditionalItemsList { get { return _additional_items_list; } }

        /// <summary>
        /// The JSON schema object to be used to validate
        /// the items of a JSON ARRAY type object during schema object 
        /// validation with JSON instance object.
        /// This is only valid when ObjectType == JSON_TYPE.ARRAY.
        /// </summary>
        public JsonSchemaObject AdditionalItemsObject 
        {
            get 
            {
                // A missing or empty list yields null. When a list holds more than one schema,
                // only the first is returned.
                if (_additional_items_list == null || _additional_items_list.Count < 1) return null;

                return _additional_items_list[0];
            } 
        }

        /// <summary>
        /// This is the additional properties flag for JSON OBJECT type objects.
        /// The default value of this property is TRUE.
        /// </summary>
        public bool AdditionalPropertiesBool { get { return _additional_properties_bool; } }
        
        /// <summary>
        /// The list of JSON schema object to be used to validate
        /// the properties of a JSON OBJECT instance during schema object 
        /// validation with JSON instance object.
        /// This is only valid when ObjectType == JSON_TYPE.OBJECT.
        /// </summary>
        public List<JsonSchemaObject> AdditionalPropertiesList { get { return _additional_properties_list; } }

        /// <summary>
        /// The JSON schema object to be used to validate
        /// the properties of a JSON OBJECT instance during schema object 
        /// validation with JSON instance object.
        /// This is only valid when ObjectType == JSON_TYPE.OBJECT.
        /// </summary>
        public JsonSchemaObject AdditionalPropertiesObject
        {
            get
            {
                // A missing or empty list yields null; otherwise only the first schema is
                // returned.
                if (_additional_properties_list == null || _additional_properties_list.Count < 1) return null;

                return _additional_properties_list[0];
            }
        }

        /// <summary>
        /// The maximum properties of a JSON OBJECT instance object 
        /// that can be validated using a JSON schema object.
        /// This is only valid when ObjectType == JSON_TYPE.OBJECT.
        /// </summary>
        public Int64? MaximumProperties { get { return _maximum_properties; } }

        /// <summary>
        /// The minimum properties of a JSON OBJECT instance object 
        /// that can be validated using a JSON schema object.
        /// This is only valid when ObjectType == JSON_TYPE.OBJECT.
        /// </summary>
        public Int64? MinimumProperties { get { return _minimum_properties; } }

        /// <summary>
        /// The pattern properties of a JSON OBJECT instance object 
        /// that can be validated using a JSON schema object.
        /// The JSON pattern properties are a collection of JSON schema objects that can validate
        /// any JSON instance object that is not explicitly specified
        /// in the JSON schema object. Therefore, the pattern properties provide additional support
        /// to have more relaxed validation of JSON OBJECT instance objects
        /// using JSON schema object.
        /// This is only valid when ObjectType == JSON_TYPE.OBJECT.
        /// </summary>
        public JsonSchemaObject PatternProperties { get { return _pattern_properties; } }

        /// <summary>
        /// The dependencies of a JSON OBJECT instance object 
        /// that can be validated using a JSON schema object.
        /// This is only valid when ObjectType == JSON_TYPE.OBJECT.
        /// </summary>
        public JsonSchemaObject DependenciesObject { get { return _dependencies_object; } }

        /// <summary>
        /// Property to get the dependency type of a JSON OBJECT instance object.
        /// This specifies the type of dependency property and schema.
        /// </summary>
        public JSON_DEPENDENCY_TYPE DependenciesType { get { return _dependencies_type; } }
        
        /// <summary>
        /// The JSON Schema version
        /// JsonSchemaObject objects.
        /// </summary>
        public JSON_VERSION Version { get { return _version; } }

        /// <summary>
        /// Property to get/set the ID name of this JSON Schema object.
        /// An ID is unique and can be referenced from anywhere in a large JSON schema.
        /// </summary>
        public string ObjectID { get { return _object_id; } set { _object_id = value; } }

        /// <summary>
        /// Property to get the title of this JSON Schema object.
        /// This is a short description of this JSON schema object.
        /// </summary>
        public string Title { get { return _title; } set { _title = value; } }

        /// <summary>
        /// Property to get the description of this JSON Schema object.
        /// This is a more detailed purpose/intent description of this 
        /// JSON schema object
        /// </summary>
        public string Description { get { return _description; } }

        /// <summary>
        /// Property to get the maximum value for a JSON schema object
        /// NUMBER and INTEGER types.
        /// </summary>
        public Double? MaximumValue { get { return _maximum_value; } }

        /// <summary>
        /// Property to get the minimum value for a JSON schema object 
        /// NUMBER and INTEGER types.
        /// </summary>
        public Double? MinimumValue { get { return _minimum_value; } }

        /// <summary>
        /// Property to get the value to be multiplied to get a
        /// JSON instance of NUMBER or INTEGER type.
        /// The JSON instance value must be a multiple of this value.
        /// </summary>
        public Double? MultipleOfValue { get { return _multiple_of_value; } }

        /// <summary>
        /// Property to to specify whether we must ensure a one to one 
        /// corrsepondence (uniqueness) between JSON schema object and instance object 
        /// when comparing a JSON ARRAY JSON instance object with
        /// a JSON ARRAY schema object.
        /// </summary>
        public bool UniqueItems { get { return _is_unique_items; } }

        /// <summary>
        /// Property to get the minimum number of items that a JSON ARRAY JSON schema object
        /// must have when comparing a JSON ARRAY schema object and a JSON ARRAY instance object.
        /// </summary>
        public Int64? MinimumItems { get { return _minimum_items; } }

        /// <summary>
        /// Property to get the maximum number of items that a JSON ARRAY JSON schema object
        /// can have when comparing a JSON ARRAY schema object and a JSON ARRAY instance object.
        /// </summary>
        public Int64? MaximumItems { get { return _maximum_items; } }
        
        /// <summary>
        /// Property to get the maximum length when comparing a STRING schema object
        /// and a STRING schema instance object.
        /// </summary>
        public Int64? MaximumLength { get { return _maximum_length; } }

        /// <summary>
        /// Property to get the minimum length when comparing a STRING schema object
        /// and a STRING schema instance object.
        /// </summary>
        public Int64? MinimumLength { get { return _minimum_length; } }

        /// <summary>
        /// Property to get the string value pattern that a STRING instance object of 
        /// JSON schema object when compared with STRING Schema object.
        /// </summary>
        public string Pattern { get { return _pattern; } }

        /// <summary>
        /// Property to get the default instance of a JSON schema object.
        /// Default instance can be set for a JSON schema object.
        /// </summary>
        public JsonInstanceObject DefaultInstanceObject { get { return _default_instance_object; } }

        /// <summary>
        /// Property to get the enum instance of a JSON schema object.
        /// Enum instance can be set for a JSON schema object.
        /// </summary>
        public JsonInstanceObject EnumInstanceObject { get { return _enum_instance_object; } }

        /// <summary>
        /// Property to get the schema object reference URI
        /// of a JSON schema object.
        /// </summary>
        public string SchemaReferenceUri { get { return _schema_reference_uri; } }

        /// <summary>
        /// Property to get the reference type of this
        /// JSON schema object
        /// </summary>
        public JSON_POINTER_TYPE SchemaReferenceType { get { return _schema_reference_type; } }

        #region Local Members
        /// <summary>
        /// The parent object
        /// </summary>
        JsonSchemaObject _parent_object = null;

        /// <summary>
        /// The JSON schema object that can be used as a definitions object
        /// </summary>
        JsonSchemaObject _definitions = null;

        /// <summary>
        /// The JsonInstanceObject object representing this 
        /// JsonSchemaObject object
        /// </summary>
        JsonInstanceObject _my_instance_object = null;

        /// <summary>
        /// The name of the JsonSchemaObject object
        /// </summary>
        string _object_name = String.Empty;

        /// <summary>
        /// The object type of the JsonSchemaObject object
        /// </summary>
        JSON_TYPE _object_type = JSON_TYPE.INVALID;

        /// <summary>
        /// This is the list of JsonSchemaObject composing this object.
        /// This is valid only for JSON_TYPE.OBJECT or JSON_TYPE.ARRAY
        /// </summary>
        List<JsonSchemaObject> _object_list = null;

        /// <summary>
        /// The object constraint if this Schema object 
        /// has composite objects
        /// </summary>
        JSON_CONSTRAINT_TYPE _object_constraint = JSON_CONSTRAINT_TYPE.INVALID;

        /// <summary>
        /// Denotes whether this JSON schema object is required
        /// in a JSON instance object.
        /// </summary>
        bool _is_required = false;

        /// <summary>
        /// Represents additional items flag for array type JSON schema
        /// </summary>
        bool _additional_items_bool = true;

        /// <summary>
        /// Represents additional items list for array type JSON schema
        /// which is used to validate array type JSON instance object items.
        /// It is overridden by the additional items bool flag.
        /// </summary>
        List<JsonSchemaObject> _additional_items_list = null;

        /// <summary>
        /// Represents additional properties flag for object type JSON schema
        /// </summary>
        bool _additional_properties_bool = true;

        /// <summary>
        /// Represents additional properties list for object type JSON schema
        /// which is used to validate object type JSON instance object properties.
        /// THis is overriden by the additional properties bool flag.
        /// </summary>
        List<JsonSchemaObject> _additional_properties_list = null;

        /// <summary>
        /// Represents the maximum properties for object type JSON schema
        /// </summary>
        Int64? _maximum_properties = null;

        /// <summary>
        /// Represents the minimum properties for object type JSON schema
        /// </summary>
        Int64? _minimum_properties = null;

        /// <summary>
        /// Represents the pattern properties for object type JSON schema
        /// which is used to validate object type JSON instance object properties.
        /// </summary>
        JsonSchemaObject _pattern_properties = null;

        /// <summary>
        /// Represents the dependencies for object type JSON schema object.
        /// This specifies the properties and/or schema that may dependent object type schema
        /// would have.
        /// </summary>
        JsonSchemaObject _dependencies_object = null;

        /// <summary>
        /// Identifies the type of dependency for the parent object.
        /// </summary>
        JSON_DEPENDENCY_TYPE _dependencies_type = JSON_DEPENDENCY_TYPE.INVALID;

        /// <summary>
        /// Denotes the version of the JSON schema
        /// </summary>
        JSON_VERSION _version = JSON_VERSION.INVALID;

        /// <summary>
        /// Denotes the ID of the JSON schema object
        /// </summary>
        string _object_id = String.Empty;

        /// <summary>
        /// The title of the JSON Schema object
        /// </summary>
        string _title = String.Empty;

        /// <summary>
        /// The description of the JSON Schema object
        /// </summary>
        string _description = String.Empty;

        /// <summary>
        /// Represent the maximum value for JSON schema object of 
        /// NUMBER and INTEGER JSON type.
        /// By default this property is not set and hence has a nullable
        /// value.
        /// </summary>
        Double? _maximum_value = null;

        /// <summary>
        /// Represent the minimum value for JSON schema object of 
        /// NUMBER and INTEGER JSON type.
        /// By default this property is not set and hence has a nullable
        /// value.
        /// </summary>
        Double? _minimum_value = null;

        /// <summary>
        /// Defines whether the minimum value is a exlcusive minimum of the interval [Min, Max]
        /// This property is only valid for JSON NUMBER and INTEGER JSON object types.
        /// The default is FALSE
        /// </summary>
        public bool ExclusiveMinimum = false;

        /// <summary>
        /// Defines whether the maximum value is a exlcusive maximum of the interval [Min, Max]
        /// This property is only valid for JSON NUMBER and INTEGER JSON object types.
        /// The default is FALSE
        /// </summary>
        public bool ExclusiveMaximum = false;

        /// <summary>
        /// The value by which other JSON instance values will divided
        /// for this JSON value
        /// </summary>
        Double? _multiple_of_value = null;

        /// <summary>
        /// Represents whether the array items must be unique in number and type
        /// </summary>
        bool _is_unique_items = false;

        /// <summary>
        /// Represents the minimum number of items of a array type schema object.
        /// This is only valid when ObjectType == JSON_TYPE.ARRAY;
        /// </summary>
        Int64? _minimum_items = null;

        /// <summary>
        /// Represents the max number of items of a array type schema object.
        /// This is only valid when ObjectType == JSON_TYPE.ARRAY
        /// </summary>
        Int64? _maximum_items = null;

        /// <summary>
        /// Represents the maximum length of JSON string object
        /// </summary>
        Int64? _maximum_length = null;

        /// <summary>
        /// Represents the minimum length of JSON string object
        /// </summary>
        Int64? _minimum_length = null;

        /// <summary>
        /// Represents the pattern of JSON string object
        /// </summary>
        string _pattern = String.Empty;

        /// <summary>
        /// Represents the default value for a schema object
        /// </summary>
        JsonInstanceObject _default_instance_object = null;

        /// <summary>
        /// Represents the enum list for a JSON schema object
        /// </summary>
        JsonInstanceObject _enum_instance_object = null;

        /// <summary>
        /// Represents schema object reference URI 
        /// </summary>
        string _schema_reference_uri = String.Empty;

        /// <summary>
        /// Represents the schema object reference type 
        /// </summary>
        public JSON_POINTER_TYPE _schema_reference_type = JSON_POINTER_TYPE.INVALID;
        #endregion Local Members

        #region Constructors
        /// <summary>
        /// This constructor is used to basic JSON Schema for all JSON types.
        /// </summary>
        /// <param name="object_name">The name of the object</param>
        /// <param name="json_type">The JSON type of this JSON schema object</param>
        /// <param name="description">The description of the object</param>
        /// <param name="is_required">Denotes whether this object is a required property of a parent JSON object type</param>
        public JsonSchemaObject
        (
           string object_name,
           JSON_TYPE json_type,
           string description = "",
           bool is_required = false
        )
        {
            // Only OBJECT and ARRAY get a list at construction. Other types get one lazily when
            // AddObject is first called.
            if (json_type == JSON_TYPE.OBJECT ||
                json_type == JSON_TYPE.ARRAY) _object_list = new List<JsonSchemaObject>();

            SetObjectValues(object_name, json_type, description, is_required);
        }


        /// <summary>
        /// This constructor is used to set JSON schema with JSON STRING type
        /// </summary>
        /// <param name="object_name">The name of the object</param>
        /// <param name="minimum_length">The minimum number of string characters</param>
        /// <param name="maximum_length">The maximum number of string characters</param>
        /// <param name="pattern">The string pattern to use when comparing with an instance</param>
        /// <param name="description">The description of the object</param>
        /// <param name="is_required">Denotes whether this object is a required property of a parent JSON object type</param>
        public JsonSchemaObject
        (
            string object_name,
            Int64? minimum_length,
            Int64? maximum_length,
            string pattern,
            string description = "",
            bool is_required = false
        )
        {
            // A null bound compares as false here, so only a real negative value throws. A length
            // of zero is allowed.
            if (minimum_length < 0)
                throw new ArgumentException("The minimum length parameter cannot be less than 0");

            if (maximum_length < 0)
                throw new ArgumentException("The maximum length parameter cannot be less than 0");

            // Comparisons on nullable values are false when either side is null, so each bound is
            // optional on its own. For example min 5 with max 3 throws, while min 5 with max null
            // is accepted.
            if (minimum_length > maximum_length && minimum_length != null && maximum_length != null)
                throw new ArgumentException("JsonSchemaObject:The value of maximum length parameter cannot be less than that of the minimum length parameter");

            _minimum_length = minimum_length;
            _maximum_length = maximum_length;

            if (!String.IsNullOrEmpty(pattern))
            {
                _pattern = pattern;

                // A pattern is anchored at both ends so it must match the whole string. For
                // example "abc" becomes "^abc$", "^abc" becomes "^abc$", and "^abc$" is left as it
                // is. A null or empty pattern skips this block, so Pattern stays String.Empty.
                if (!_pattern[0].Equals('^')) _pattern = "^" + _pattern;
                if (!_pattern[_pattern.Length - 1].Equals('$')) _pattern = _pattern + "$";
            }

            SetObjectValues(object_name, JSON_TYPE.STRING, description, is_required);
        }

        /// <summary>
        /// This constructor is used to basic JSON schema with JSON NUMBER or INTEGER type
        /// values.
        /// </summary>
        /// <param name="object_name">The name of the object</param>
        /// <param name="json_type">The JSON type</param>
        /// <param name="minimum_value">The minimum value that a JSON instance or 
        /// schema object of NUMBER or INTEGER type can have</param>
        /// <param name="maximum_value">The maximum value that a JSON instance or 
        /// schema object of NUMBER or INTEGER type can have</param>
        /// <param name="multiple_of_value">The multiple value that will multiply a 
        /// JSON instance or schema object of NUMBER or INTEGER type</param>
        /// <param name="description">The description of the object</param>
        /// <param name="is_required">Denotes whether this object is a required property of a parent JSON object type</param>
        public JsonSchemaObject
        (
            string object_name,
            JSON_TYPE json_type,
            Double? minimum_value,
            Double? maximum_value,
            Double? multiple_of_value,
            string description = "",
            bool is_required = false
        )
        {
            if (json_type != JSON_TYPE.NUMBER && json_type != JSON_TYPE.INTEGER) throw
                    new ArgumentException("JsonSchemaObject:The object type must be either of JSON type NUMBER or INTEGER");

            if (minimum_value > maximum_value && minimum_value != null && maximum_value != null)
                throw new ArgumentException("JsonSchemaObject:The maximum value parameter cannot be less than the minimum value parameter");

            if (multiple_of_value != null && multiple_of_value <= 0)
                throw new ArgumentException("JsonSchemaObject:The multiple of value must be greater than zero");

            _minimum_value = minimum_value;
            _maximum_value = maximum_value;
            _multiple_of_value = multiple_of_value;

            SetObjectValues(object_name, json_type, description, is_required);
        }


        /// <summary>
        /// This constructor is used to basic JSON schema with JSON ARRAY type
        /// values.
        /// This is typically used for array items which are all same type like array of strings.
        /// </summary>
        /// <param name="object_name">The name of the object</param>
        /// <param name="minimum_items">The minimum number of items for a JSON ARRAY object</param>
        /// <param name="maximum_items">The maximum number of items for a JSON ARRAY object</param>
        /// <param name="is_unique_items">Indicates whether the array items need to be unique</param>
        /// <param name="additional_items">The value of the additional items. If set to TRUE, then the
        /// JSON schema additional items object will be ignored. On the other hand, if set to FALSE, 
        /// we will validate JSON instance items against minimum, maximum and unique item properties of 
        /// the JSON ARRAY schema object.If additional_items is set to True (default), other items list JSON schema 
        /// objects will be used (if any) to validate additional items of JSON instance ARRAY item.
        /// </param>
        /// <param name="description">The description of the object</param>
        /// <param name="is_required">Denotes whether this object is a required property of a parent JSON object type</param>
        public JsonSchemaObject
        (
            string object_name,
            Int64? minimum_items,
            Int64? maximum_items,
            bool is_unique_items,
            bool additional_items,
            string description = "",
            bool is_required = false
        )
        {
            if (minimum_items < 0)
                throw new ArgumentException("The minimum items parameter cannot be less than 0");

            if (maximum_items < 0)
                throw new ArgumentException("The maximum items parameter cannot be less than 0");

            if (minimum_items > maximum_items && minimum_items != null && maximum_items != null)
                throw new ArgumentException("JsonSchemaObject:The value of maximum items parameter cannot be less than that of the minimum items parameter");

            // An array always starts with an empty item list, even when no items follow.
            _object_list = new List<JsonSchemaObject>();
            _minimum_items = minimum_items;
            _maximum_items = maximum_items;
            _is_unique_items = is_unique_items;
            _additional_items_bool = additional_items;
           
            SetObjectValues(object_name, JSON_TYPE.ARRAY, description, is_required);
        }


        /// <summary>
        /// THis constructor is used to set JSON ARRAY object additional items list JSON schema objects.
        /// The additional items JSON schema object will be used to validate each of the JSON ARRAY items.
        /// This is typically used for more complex JSON ARRAY types where array items are of different types.
        /// </summary>
        /// <param name="object_name">The name of the object</param>
        /// <param name="minimum_items">The minimum number of items for a JSON ARRAY object</param>
        /// <param name="maximum_items">The maximum number of items for a JSON ARRAY object</param>
        /// <param name="is_unique_items">Indicates whether the array items need to be unique</param>
        /// <param name="additional_items">The additional items JSON schema object</param>
        /// <param name="description">The description of the object</param>
        /// <param name="is_required">Denotes whether this object is a required property of a parent JSON object type</param>
        public JsonSchemaObject
        (
            string object_name,
            Int64? minimum_items,
            Int64? maximum_items,
            bool is_unique_items,
            JsonSchemaObject additional_items,
            string description,
            bool is_required = false
        )
        {
            if (minimum_items < 0)
                throw new ArgumentException("The minimum items parameter cannot be less than 0");

            if (maximum_items < 0)
                throw new ArgumentException("The maximum items parameter cannot be less than 0");

            if (minimum_items > maximum_items && minimum_items != null && maximum_items != null)
                throw new ArgumentException("JsonSchemaObject:The value of maximum items parameter cannot be less than that of the minimum items parameter");

            _minimum_items = minimum_items;
            _maximum_items = maximum_items;
            _object_list = new List<JsonSchemaObject>();
            _is_unique_items = is_unique_items;

            if (additional_items != null)
            {
                if (_additional_items_list == null)
                    _additional_items_list = new List<JsonSchemaObject>();

                // The given schema is copied so that later changes by the caller do not reach this
                // array. The copy's name is cleared, because an item schema is anonymous.
                _additional_items_list.Add(JsonSchemaObject.CopyObject(additional_items));
                ReplaceObjectName(String.Empty, _additional_items_list[0]);
            }

            SetObjectValues(object_name, JSON_TYPE.ARRAY, description, is_required);
        }


        /// <summary>
        /// This constructor is used to set JSON OBJECT schema with no nested object.
        /// </summary>
        /// <param name="version">The version of the JSON schema</param>
        /// <param name="title">The title of a JSON Object schema object</param>
        /// <param name="description">The description of the object</param>
        /// <param name="object_id">The object ID (optional)</param>
        /// <param name="additional_properties">The value of the additional properties.
        /// If set to true (default), the additional shema breaks containing objects(if any) to the list of  
        /// additonal shema objects will be used to validate additonal properties of JSON object instance object.
        /// If set to FALSE, we will use the properties of the type JSON schema to validate the type instance
        /// object</param>
        /// <param name="minumum_properties">The minimum number of a JSON OBJECT members/properties</param>
        /// <param name="maximum_properties">The maximum number of a JSON OBJECT members/properties</param>
        public JsonSchemaObject
        (
            JSON_VERSION version,
            string title,
            string description,
            string object_id,
            bool additional_properties = true,
            Int64? minimum_properties = null,
            Int64? maximum_properties = null
        )
        {
            // A root OBJECT schema must have a version and a non-empty title. Its name stays
            // String.Empty, because no name is taken here.
            if (version == JSON_VERSION.INVALID)
                throw new ArgumentException("JsonSchemaObject:The version parameter cannot be invalid");

            if (String.IsNullOrEmpty(title))
                throw new ArgumentException("JsonSchemaObject:The title parameter cannot be null/empty");

            if (minimum_properties < 0)
                throw new ArgumentException("JsonSchemaObject:The minimum properties parameter cannot be less than 0");

            if (maximum_properties < 0)
                throw new ArgumentException("JsonSchemaObject:The maximum properties parameter cannot be less than 0");

            if (minimum_properties > maximum_properties && minimum_properties != null && maximum_properties != null)
                throw new ArgumentException("JsonSchemaObject:The value of maximum properties parameter cannot be less than that of the minimum properties parameter");

            _minimum_properties = minimum_properties;
            _maximum_properties = maximum_properties;

            _object_list = new List<JsonSchemaObject>();
            _object_type = JSON_TYPE.OBJECT;

            _title = title;
            _description = description;
            // The ID is set through the property, so a null object_id is stored as null, not as
            // String.Empty.
            this.ObjectID = object_id;
            _additional_properties_bool = additional_properties;
            _version = version;
        }

        /// <summary>
        /// This constructor is used to set a JSON OBJECT schema with additional properties JSON schema objects
        /// </summary>
        /// <param name="version">The version of the JSON schema</param>
        /// <param name="title">The title of a JSON Object schema object</param>
        /// <param name="description">The description of the object</param>
        /// <param name="object_id">The object ID (optional)</param>
        /// <param name="additional_properties">The value of the additional properties.
        /// Used to verify/validate a JSON object instance that has properties that are
        /// not defined within this JSON Object schema, which are nested within the schema objects
        /// supplied in the additonal_properties parameter.
        ///</param>
        /// <param name="minumum_properties">The minimum number of a JSON OBJECT members/properties</param>
        /// <param name="maximum_properties">The maximum number of a JSON OBJECT members/properties</param>
        public JsonSchemaObject
        (
            JSON_VERSION version,
            string title,
            string description,
            string object_id,
            JsonSchemaObject additional_properties,
            Int64? minimum_properties = null,
            Int64? maximum_properties = null
        )
        {
            if (version == JSON_VERSION.INVALID)
                throw new ArgumentException("JsonSchemaObject:The version parameter cannot be invalid");

            if (String.IsNullOrEmpty(title))
                throw new ArgumentException("JsonSchemaObject:The title parameter cannot be null/empty");

            if (minimum_properties < 0)
                throw new ArgumentException("JsonSchemaObject:The minimum properties parameter cannot be less than 0");

            if (maximum_properties < 0)
                throw new ArgumentException("JsonSchemaObject:The maximum properties parameter cannot be less than 0");

            if (minimum_properties > maximum_properties && minimum_properties != null && maximum_properties != null)
                throw new ArgumentException("JsonSchemaObject:The value of maximum properties parameter cannot be less than that of the minimum properties parameter");

            _minimum_properties = minimum_properties;
            _maximum_properties = maximum_properties;

            _object_list = new List<JsonSchemaObject>();
            _object_type = JSON_TYPE.OBJECT;

            _title = title;
            _description = description;
            this.ObjectID = object_id;

            if (additional_properties != null)
            {
                if (_additional_properties_list == null)
                    _additional_properties_list = new List<JsonSchemaObject>();

                // The additional properties schema is copied and its name cleared, so it matches
                // properties of any name.
                _additional_properties_list.Add(JsonSchemaObject.CopyObject(additional_properties));

                for (int i = 0; i < _additional_properties_list.Count; i++)
                {
                    ReplaceObjectName(String.Empty, _additional_properties_list[i]);
                }
            }

            _version = version;
        }

        /// <summary>
        /// This constructor is used to set JSON OBJECT with nested and additional properties JSON objects
        /// </summary>
        /// <param name="object_name">The name of the object</param>
        /// <param name="minumum_properties">The minimum number of a JSON OBJECT members/properties</param>
        /// <param name="maximum_properties">The maximum number of a JSON OBJECT members/properties</param>
        /// <param name="additional_properties">The value of the additional properties.
        /// Used to verify/validate a JSON object instance that has properties that are
        /// not defined within this JSON Object schema, which are nested within the schema objects
        /// supplied in the additonal_properties parameter.
        ///</param>
        /// <param name="description">The description of the object</param>
        /// <param name="is_required">Denotes whether this object is a required property of a parent JSON object type</param>
        public JsonSchemaObject
        (
            string object_name,
            Int64? minimum_properties,
            Int64? maximum_properties,
            JsonSchemaObject additional_properties,
            string description,
            bool is_required = false
        )
        {
            if (minimum_properties < 0)
                throw new ArgumentException("The minimum properties parameter cannot be less than 0");

            if (maximum_properties < 0)
                throw new ArgumentException("The maximum properties parameter cannot be less than 0");

            if (minimum_properties > maximum_properties && minimum_properties != null && maximum_properties != null)
                throw new ArgumentException("JsonSchemaObject:The value of maximum properties parameter cannot be less than that of the minimum properties parameter");

            _minimum_properties = minimum_properties;
            _maximum_properties = maximum_properties;

            if (additional_properties != null)
            {
                if (_additional_properties_list == null)
                    _additional_properties_list = new List<JsonSchemaObject>();

                _additional_properties_list.Add(JsonSchemaObject.CopyObject(additional_properties));

                for (int i = 0; i < _additional_properties_list.Count; i++)
                {
                    ReplaceObjectName(String.Empty, _additional_properties_list[i]);
                }
            }
            
            // The property list is created after the additional properties are set. Properties
            // come only from later AddObject calls.
            _object_list = new List<JsonSchemaObject>();
            SetObjectValues(object_name, JSON_TYPE.OBJECT, description, is_required);
        }


        /// <summary>
        /// This constructor is used to basic JSON schema with JSON OBJECT type
        /// </summary>
        /// <param name="object_name">The name of the object</param>
        /// <param name="minumum_properties">The minimum number of a JSON OBJECT members/properties</param>
        /// <param name="maximum_properties">The maximum number of a JSON OBJECT members/properties</param>
        /// <param name="additional_properties">The value of the additional properties. If set to TRUE, then the 
        /// JSON schema additional items object will be ignored. On the other hand, if set to FALSE, 
        /// we will validate JSON instance items against minimum, maximum and unique item properties of 
        /// the JSON ARRAY schema object.If additional_items is set to TRUE (default), other items list JSON
        /// schema objects will be used (if any) to validate additional items of JSON ARRAY instance.
        ///</param>
        /// <param name="description">The description of the object</param>
        /// <param name="is_required">Denotes whether this object is a required property of a parent JSON object type</param>
        public JsonSchemaObject
        (
            string object_name,
            Int64? minimum_properties,
            Int64? maximum_properties,
            bool additional_properties,
            string description,
            bool is_required = false
        )
        {
            if (minimum_properties < 0)
                throw new ArgumentException("The minimum properties parameter cannot be less than 0");

            if (maximum_properties < 0)
                throw new ArgumentException("The maximum properties parameter cannot be less than 0");

            if (minimum_properties > maximum_properties && minimum_properties != null && maximum_properties != null)
                throw new ArgumentException("JsonSchemaObject:The value of maximum properties parameter cannot be less than that of the minimum properties parameter");

            _minimum_properties = minimum_properties;
            _maximum_properties = maximum_properties;
            _additional_properties_bool = additional_properties;
            _object_list = new List<JsonSchemaObject>();

            SetObjectValues(object_name, JSON_TYPE.OBJECT, description, is_required);
        }


        /// <summary>
        /// This constructor is used to set JSON Schema object with different constraints based on allOf, anyOf, oneOf
        /// and not constraint schema.
        /// </summary>
        /// <param name="object_name">The name of the object</param>
        /// <param name="object_constraint">The constraint type</param>
        /// <param name="description">The description of the object</param>
        /// <param name="is_required">Denotes whether this object is a required property of a parent JSON object type</param>
        public JsonSchemaObject
        (
            string object_name,
            JSON_CONSTRAINT_TYPE object_constraint,
            string description,
            bool is_required = false
        )
        {
            // A constraint object never gets a JSON type, so ObjectType stays INVALID and its
            // members are kept in the object list through AddObject.
            if (object_constraint == JSON_CONSTRAINT_TYPE.INVALID)
                throw new ArgumentException("JsonSchemaObject: The constraint type is invalid");

            // SetObjectValues is not used here, because it would overwrite the type; the fields
            // are set directly.
            _object_name = object_name;
            _object_constraint = object_constraint;
            _is_required = is_required;
            _description = description;
        }


        /// <summary>
        /// This constructor is used to generate JSON Schema object with a reference 
        /// to another schema object through the reference URI.
        /// The reference URI could point to definitions JSON schema object or JSON object
        /// enclosed within the same JSON file or text as the current schema object.
        /// </summary>
        /// <param name="object_name">The name of the object</param>
        /// <param name="ref_type">The reference type of the JSON schema object</param>
        /// <param name="json_schema_reference_uri">The reference URI schema object</param>
        /// <param name="description">The description of the object</param>
        /// <param name="is_required">Denotes whether this object is a required property of a parent JSON object type</param>
        public JsonSchemaObject
        (
            string object_name,
            JSON_POINTER_TYPE ref_type,
            string json_schema_reference_uri,
            string description,
            bool is_required = false
        )
        {
            if (String.IsNullOrEmpty(json_schema_reference_uri))
                throw new ArgumentException("The schema reference URI cannot be null/empty");

            // A DEFINITIONS reference gets the definitions prefix if it lacks one. For example
            // "address" becomes "#/definitions/address".
            if (ref_type == JSON_POINTER_TYPE.DEFINITIONS && !json_schema_reference_uri.StartsWith("#/definitions/"))
                json_schema_reference_uri = "#/definitions/" + json_schema_reference_uri;

            else if (ref_type == JSON_POINTER_TYPE.INTERNAL && !json_schema_reference_uri.Substring(0, 1).Equals("#"))
                json_schema_reference_uri = "#" + json_schema_reference_uri;

            // The URI is validated only after the prefix is added, so the validity check always
            // sees the final form that gets stored.
            if (!JsonUtility.IsValidReferenceUrl(json_schema_reference_uri, ref_type))
            {
                string msg = String.Format("The schema reference URI '{0}' is invalid", json_schema_reference_uri);
                throw new ArgumentException(msg);
            }

            _schema_reference_uri = json_schema_reference_uri;
            _object_name = object_name;
            _schema_reference_type = ref_type;
            _is_required = is_required;
            _description = description;
        }

        
        /// <summary>
        /// This method is used to set dependency properties and/or schema for a schema object
        /// </summary>
        /// <param name="dependent_object">The object that has dependencies. Should be JSON type 'OBJECT'</param>
        /// <param name="dependency_object_list">The dependent object properties are defined in this object
        /// Must be of JSON type 'OBJECT'
        /// </param>
        public JsonSchemaObject
        (
             JsonSchemaObject dependent_object,
             List<JsonSchemaObject> dependency_object_list
         )
        {
            if (dependent_object == null)
                throw new ArgumentException("JsonSchemaObject: The JSON dependent object cannot be null");

            if (String.IsNullOrEmpty(dependent_object.ObjectName))
                throw new ArgumentException("JsonSchemaObject: The JSON OBJECT dependent object name cannot be null/empty");

            // At least one dependency is needed. An empty list throws instead of producing an
            // empty dependency.
            if (dependency_object_list == null || dependency_object_list.Count < 1)
                throw new ArgumentException("JsonSchemaObject: The JSON OBJECT dependency list cannot be null/empty");

            _object_list = new List<JsonSchemaObject>();

            JsonSchemaObject json_dependency_object = null;

            foreach (JsonSchemaObject dependency_object in dependency_object_list)
            {
                if (dependency_object.ObjectName == null) throw
                          new ArgumentException("JsonSchemaObject: The JSON OBJECT dependency list object cannot be null");

                if (String.IsNullOrEmpty(dependency_object.ObjectName)) throw
                        new ArgumentException("JsonSchemaObject: The JSON OBJECT dependency list object name cannot be null/empty");

                // The caller's dependency objects are copied, and each copy is marked required
                // inside the dependency.
                json_dependency_object = CopyObject(dependency_object);
                json_dependency_object._is_required = true;
                
                _object_list.Add(json_dependency_object);
            }

            // The result has type INVALID and takes its name from the dependent object. Its
            // description is always empty, and it is never required.
            SetObjectValues(dependent_object.ObjectName, JSON_TYPE.INVALID, String.Empty, false);
        }
        
        /// <summary>
        /// Private method to set only these basic properties of JSON schema object
        /// </summary>
        /// <param name="object_name"></param>
        /// <param name="json_type"></param>
        /// <param name="description"></param>
        /// <param name="is_required"></param>
        void SetObjectValues
        (
            string object_name,
            JSON_TYPE json_type,
            string description,
            bool is_required
        )
        { 
            _object_type = json_type;
            _object_name = object_name;
            _is_required = is_required;
            _description = description;
        }
        #endregion Constructor
       
        #region Private methods
        bool IsSimilarObjectNameExist(string object_name, List<JsonSchemaObject> object_list)
        {
            // A null or empty name never counts as a match, so unnamed entries can always be
            // added.
            if (String.IsNullOrEmpty(object_name) || object_list == null) return false;

            foreach (JsonSchemaObject json_object in object_list)
            {
                if (!String.IsNullOrEmpty(json_object.ObjectName) 
                        && json_object.ObjectName.Equals(object_name)) 
                    return true;
                
            }

            return false;
        }

        bool IsSimilarSchemaExist(JsonSchemaObject json_schema_object, List<JsonSchemaObject> object_list)
        {
            // An empty or null list has no match, so the first constraint member is always added.
            if (object_list == null || object_list.Count < 1) return false;

            foreach (JsonSchemaObject json_object in object_list)
            {
                if (json_schema_object.Equals(json_object)) return true;
            }

            return false;
        }

        bool IsSimilarBasicSschemaExist(JsonSchemaObject json_schema_object, List<JsonSchemaObject> object_list)
        {
            // Used for dependency values. A null value or a null list never counts as a match.
            if (json_schema_object == null || object_list == null) return false;

            foreach (JsonSchemaObject json_object in object_list)
            {
                if (json_schema_object.BasicEquals(json_object)) return true;
            }

            return false;
        }
        #endregion Private methods

        #region Public Methods
        /// <summary>
        /// Adds a JSON schema object to another JSON schema object
        /// </summary>
        /// <param name="json_schema_object">The schema object to me added</param>
        public void AddObject(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null) return;
            // The list is created on demand, so AddObject also works on schema objects whose
            // constructor never created one.
            if (_object_list == null) _object_list = new List<JsonSchemaObject>();

            //Set the parent object
            JsonSchemaObject json_schema_object_copy = CopyObject(json_schema_object);
            // The parent link is set on the copy, not on the caller's object. The caller's object
            // is never attached to this tree and can be reused.
            json_schema_object_copy._parent_object = this;

            if (this.ObjectType == JSON_TYPE.ARRAY)
            {
                // An item is accepted when it has at least one of a JSON type, a constraint, or a
                // reference. An object with none of the three is rejected.
                if (json_schema_object_copy.ObjectType == JSON_TYPE.INVALID &&
                    json_schema_object_copy.ObjectConstraint == JSON_CONSTRAINT_TYPE.INVALID &&
                    json_schema_object_copy.SchemaReferenceType == JSON_POINTER_TYPE.INVALID) 
                    throw new ArgumentException("AddObject: JSON ARRAY item type is invalid");

                // Array items are stored without a name, so two items are told apart only by
                // position.
                ReplaceObjectName(String.Empty, json_schema_object_copy);
                _object_list.Add(json_schema_object_copy);
            }
            else if (this.ObjectType == JSON_TYPE.OBJECT)
            {
                if (json_schema_object_copy.ObjectType == JSON_TYPE.INVALID &&
                    json_schema_object_copy.ObjectConstraint == JSON_CONSTRAINT_TYPE.INVALID &&
                    json_schema_object_copy.SchemaReferenceType == JSON_POINTER_TYPE.INVALID)
                    throw new ArgumentException("AddObject: JSON OBJECT property type is invalid");

                if (String.IsNullOrEmpty(json_schema_object.ObjectName))
                    throw new ArgumentException("AddObject: The JSON Schema object name cannot be null/empty for JSON OBJECT type");

                // Property names are unique within an OBJECT. A second property with the same name
                // is silently dropped, not replaced, so the first one added wins.
                if (!IsSimilarObjectNameExist(json_schema_object.ObjectName, this.ObjectList))
                    _object_list.Add(json_schema_object_copy);  //Add only one schema object with unique property name
            }
            else if (this.ObjectConstraint != JSON_CONSTRAINT_TYPE.INVALID)
            {
                if (json_schema_object_copy.ObjectType == JSON_TYPE.INVALID &&
                    json_schema_object_copy.ObjectConstraint == JSON_CONSTRAINT_TYPE.INVALID &&
                    json_schema_object_copy.SchemaReferenceType == JSON_POINTER_TYPE.INVALID)
                    throw new ArgumentException("AddObject: JSON Constriant property type is invalid");

                // Constraint members are de-duplicated by full Equals against the stored copies.
                // Since Equals also compares names, the copy's name is cleared before the check,
                // as the stored copies' names were.
                ReplaceObjectName(String.Empty, json_schema_object_copy);
                if (!IsSimilarSchemaExist(json_schema_object_copy, _object_list))
                {
                    _object_list.Add(json_schema_object_copy);
                }
            }
            else
            {
                // Containers of INVALID type, such as the definitions holder, land here. Entries
                // are kept unique by name, but entries with an empty name are never treated as
                // duplicates.
                if (!IsSimilarObjectNameExist(json_schema_object_copy.ObjectName, this._object_list))
                    _object_list.Add(json_schema_object_copy);  //Add only one schema object with unique property name
            }
        }

        /// <summary>
        /// Adds a list of JsonSchemaObject to this JsonSchemaObject objects
        /// </summary>
        /// <param name="json_schema_object_list">The list of schema objects to be added</param>
        public void AddObjects(List<JsonSchemaObject> json_schema_object_list)
        {
            if (json_schema_object_list == null || json_schema_object_list.Count < 1) return;
            foreach (JsonSchemaObject json_schema_object in json_schema_object_list) AddObject(json_schema_object);
        }

        /// <summary>
        /// Method to add a definition for this JSON schema object, which can be an
        /// object that can be refered to by other JSON schemas using a reference
        /// URI
        /// </summary>
        /// <param name="json_schema_object">The schema object to added as a definition</param>
        public void AddDefinition(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null) return;
            // Definitions live in an unnamed holder of type INVALID, so AddObject keeps them
            // unique by name.
            if (_definitions == null) _definitions = new JsonSchemaObject(String.Empty, JSON_TYPE.INVALID, String.Empty, false);

            // A definition is referenced by its name, so a name is required.
            if (String.IsNullOrEmpty(json_schema_object.ObjectName))
                throw new ArgumentException("AddDefinition: The JSON Schema object name cannot be null/empty for the JSON Definition.");

            _definitions.AddObject(json_schema_object);
        }

        /// <summary>
        /// Method to add a list of definitions for this JSON schema object, which can be an
        /// object that can be refered to by other JSON schemas using a reference
        /// URI
        /// </summary>
        /// <param name="json_schema_object">The schema object to added as a definition</param>
        public void AddDefinitions(List<JsonSchemaObject> json_schema_object_list)
        {
            if (json_schema_object_list == null || json_schema_object_list.Count < 1) return;
            foreach (JsonSchemaObject json_schema_object in json_schema_object_list) AddDefinition(json_schema_object);
        }

        /// <summary>
        /// Method to add a property and/or schema dependency.
        /// </summary>
        /// <param name="dependency_type">The dependency type</param>
        /// <param name="json_dependency_object_list">The list of dependent properties (if type is PROPERTY) or schema (if type is SCHEMA)</param>
        public void AddDependencies(JSON_DEPENDENCY_TYPE dependency_type, List<JsonSchemaObject> json_dependency_object_list)
        {
            if (dependency_type == JSON_DEPENDENCY_TYPE.INVALID) throw new ArgumentException("AddDependencies: The Dependency type cannot be invalid");
            // An empty or null list returns before the type checks, so no exception is raised and
            // existing dependencies are kept.
            if (json_dependency_object_list == null || json_dependency_object_list.Count < 1) return;
            if (this.ObjectType != JSON_TYPE.OBJECT) throw new ArgumentException("AddDependencies: Dependencies can only be added to a JSON OBJECT type");
            // Dependencies link properties of this object to each other, so at least two
            // properties must exist before any dependency is added.
            if (this.ObjectList == null || this.ObjectList.Count < 2) throw new ArgumentException("AddDependencies: Dependencies can only be added to a JSON OBJECT with 2 or more properties");

            // Each call replaces any earlier dependencies object; earlier dependencies are not
            // merged in.
            _dependencies_object = new JsonSchemaObject(String.Empty, JSON_TYPE.INVALID, String.Empty, false);
            _dependencies_object._object_list = new List<JsonSchemaObject>();
            _dependencies_object._dependencies_type = dependency_type;

            foreach (JsonSchemaObject json_object in json_dependency_object_list)
            {
                // Every dependency entry must be named after an existing property of this object.
                if (!IsSimilarObjectNameExist(json_object.ObjectName, this.ObjectList))
                    throw new ArgumentException("AddDependencies: The '" + json_object.ObjectName + "' property does not exist in this JSON OBJECT");

                //Check to make sure that the value of the properties are more basic for comparison
                foreach (JsonSchemaObject object_value in json_object.ObjectList)
                {
                    // Each value inside a dependency entry must match an existing property by
                    // BasicEquals: same type, name and basic settings. A name match alone is not
                    // enough.
                    if (!IsSimilarBasicSschemaExist(object_value, this.ObjectList))
                        throw new ArgumentException("AddDependencies: The '" + object_value.ObjectName + "' property does not exist in this JSON OBJECT");
                }

                // AddObject copies the entry into an INVALID-typed container, so entries are kept
                // unique by name.
                _dependencies_object.AddObject(json_object);
            }
        }

        /// <summary>
        /// Method to add pattern properties for this JSON schema object,
        /// pattern specifies which of the properties of the enclosing JSON OBJECT instance are
        /// supposed to be validated using this schema object.
        /// The additonal_properties property must be set or a list of additional properties JSON schema objects
        /// must be set in order for this JSON Object type schema to use pattern properties.
        /// </summary>
        /// <param name="json_schema_object">The schame object value of the pattern</param>
        /// <param name="property_pattern">The pattern/regular expresion to the be used to validate the properties
        /// of a JSON Object instance
        /// </param>
        public void AddPatternProperty(JsonSchemaObject json_schema_object, string property_pattern)
        {
            if (this.ObjectType != JSON_TYPE.OBJECT)
                throw new ArgumentException("AddPatternProperty: Pattern properties can only be added to a JSON OBJECT type");
            
            // Pattern properties need additional properties to be allowed. That means the flag is
            // true, or at least one additional properties schema is present.
            if (!AdditionalPropertiesBool && 
                (AdditionalPropertiesList == null || AdditionalPropertiesList.Count < 1))
                throw new ArgumentException("AddPatternProperty: Pattern properties can only be added to a JSON OBJECT that has the additional properties set to true or a JSON schema.");

            if (String.IsNullOrEmpty(property_pattern))
                throw new ArgumentException("AddPatternProperty: The pattern property cannot be null/empty");

            // The pattern is anchored the same way as a STRING pattern. For example "x" becomes
            // "^x$".
            if (!property_pattern[0].Equals('^')) property_pattern = "^" + property_pattern;
            if (!property_pattern[property_pattern.Length - 1].Equals('$')) property_pattern = property_pattern + "$";

            // The container is created once and then shared by all later calls, so pattern
            // properties build up across calls.
            if (_pattern_properties == null)
            {
                _pattern_properties = new JsonSchemaObject(String.Empty, JSON_TYPE.INVALID, String.Empty, false);
                _pattern_properties._object_list = new List<JsonSchemaObject>();
            }

            JsonSchemaObject json_schema_object_copy = CopyObject(json_schema_object);
            // The anchored pattern becomes the entry's name, and the name is what matches instance
            // property names. For example "^S_" is stored as "^S_$".
            json_schema_object_copy._object_name = property_pattern;
            // Schemas reached through a pattern property are never required; the flag is cleared
            // on the copy and its descendants.
            SetRequiredToFalse(json_schema_object_copy);
            _pattern_properties._object_list.Add(json_schema_object_copy);
        }

        /// <summary>
        /// Method to add an enum list of JsonInstance objects that
        /// belong to this JsonSchemaObject.
        /// </summary>
        /// <param name="object_enum">The strong typed list of JSON schema type enum instance objects</param>
        public void AddEnumList(Object object_enum, int default_index = -1)
        {
            if (object_enum == null) return;

            List<JsonInstanceObject> enum_list = null;
            JsonSchemaObject json_schema_object = null;
            // Any earlier default is dropped whenever a non-null enum list is given, even if the
            // list is rejected later.
            _default_instance_object = null;

            switch (ObjectType)
            {
                case JSON_TYPE.ARRAY:
                    break;
                case JSON_TYPE.BOOLEAN:
                    {
                        // The element type is matched by its runtime type name, so only
                        // List<bool?> is accepted; a List<bool> falls through to the error below.
                        if (object_enum.GetType().ToString().Equals("System.Collections.Generic.List`1[System.Nullable`1[System.Boolean]]"))
                        {
                            List<bool?> bool_enum_list = (List<bool?>)object_enum;
                            // An empty typed list leaves enum_list null, so the call ends with the
                            // invalid enum list type error.
                            if (bool_enum_list.Count > 0) enum_list = new List<JsonInstanceObject>();

                            foreach (bool? bool_enum in bool_enum_list)
                            {
                                enum_list.Add(new JsonInstanceObject(this, bool_enum));
                            }
                        }
                    }
                    break;
                case JSON_TYPE.INTEGER:
                    {
                        if (object_enum.GetType().ToString().Equals("System.Collections.Generic.List`1[System.Nullable`1[System.Int64]]") ||
                            object_enum.GetType().ToString().Equals("System.Collections.Generic.List`1[System.Nullable`1[System.Int32]]"))
                        {
                            // A List<int?> is widened to Int64? so both integer list types build
                            // the same instance values. For example 7 becomes 7L.
                            List<Int64?> int_enum_list = object_enum is List<Int32?>
                                ? ((List<Int32?>)object_enum).ConvertAll(int_value => (Int64?)int_value)
                                : (List<Int64?>)object_enum;
                            if (int_enum_list.Count > 0) enum_list = new List<JsonInstanceObject>();

                            foreach (Int64? int_enum in int_enum_list)
                            {
                                enum_list.Add(new JsonInstanceObject(this,int_enum));
                            }
                        }
                    }
                    break;
                case JSON_TYPE.NUMBER:
                    {
                        if(object_enum.GetType().ToString().Equals("System.Collections.Generic.List`1[System.Nullable`1[System.Double]]"))
                        {
                            List<double?> double_enum_list = (List<double?>)object_enum;
                            if (double_enum_list.Count > 0) enum_list = new List<JsonInstanceObject>();

                            foreach (double? double_enum in double_enum_list)
                            {
                                enum_list.Add(new JsonInstanceObject(this, double_enum));
                            }
                        }
                    }
                    break;
                case JSON_TYPE.NULL:
                    break;
                case JSON_TYPE.OBJECT:
                    break;
                case JSON_TYPE.STRING:
                    {
                        if (object_enum.GetType().ToString().Equals("System.Collections.Generic.List`1[System.String]"))
                        {
                            List<String> string_enum_list = (List<String>)object_enum;
                            if (string_enum_list.Count > 0) enum_list = new List<JsonInstanceObject>();

                            foreach (String string_enum in string_enum_list)
                            {
                                enum_list.Add(new JsonInstanceObject(this, string_enum));
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            // A ready-made list of instance objects is accepted for any type. Each item must match
            // this schema by BasicEquals.
            if (enum_list == null && object_enum.GetType().ToString().Equals("System.Collections.Generic.List`1[JsonEngine.JsonInstanceObject]"))
            {
                enum_list = (List<JsonInstanceObject>)object_enum;

                //Check to make sure that the enum object list are same as this JsonSchemaObject object
                foreach (JsonInstanceObject json_instance in enum_list)
                {
                    if (!this.BasicEquals(json_instance.MySchemaObject)) 
                        throw new ArgumentException("AddEnumList: Invalid item in enum list");
                }
            }
            else if (enum_list == null)
            {
                throw new ArgumentException("AddEnumList: Invalid enum list type");
            }

            if (enum_list != null)
            {
                // The enum values are held in an unnamed ARRAY schema named "enum", with unique
                // items and no additional items. Its single item is a nameless copy of this
                // schema.
                json_schema_object = new JsonSchemaObject("enum", null, null, true, false, String.Empty, false);
                json_schema_object.AddObject(this);
                _enum_instance_object = new JsonInstanceObject(json_schema_object, enum_list);

                // An index of -1 or past the end leaves no default. The default was already
                // cleared at the start, so an earlier default does not survive this call.
                if (default_index == -1 ||  default_index > enum_list.Count - 1)  return;
                // The default is the same instance object that sits in the enum list, not a copy.
                _default_instance_object = enum_list[default_index];    //Set the default value

                JsonInstanceObject.SetObjectName(null, _default_instance_object);
            }
        }
        
        /// <summary>
        /// Method to add a default instance object value for this JsonSchemaObject object
        /// </summary>
        /// <param name="default_value">The instance value object that will be used 
        /// as default value</param>
        public void SetDefaultValue(Object default_value = null)
        {
            // A null default is accepted only for NULL schemas. For every other type a null value
            // leaves the current default unchanged.
            if (default_value == null && this.ObjectType != JSON_TYPE.NULL) return;

            JsonSchemaObject json_schema_object = null;
            JsonInstanceEngine jie = null;
            JsonInstanceObject node = null;
            JsonInstanceObject json_instance_clone = null;
            string node_string = null;

            try
            {
                switch (this.ObjectType)
                {
                    case JSON_TYPE.ARRAY:
                        {
                            // ARRAY and OBJECT defaults must already be instance objects. Raw
                            // values are rejected.
                            if (default_value.GetType() != typeof(JsonInstanceObject)) throw
                                    new ArgumentException("SetDefaultValue: Invalid default value type for the JSON " + ObjectType + " type. Expected JsonInstanceObject type.");

                            jie = new JsonInstanceEngine(-1);
                            node = (JsonInstanceObject)default_value;

                            // An ARRAY default is checked by serializing it and parsing the text
                            // back against this schema. The stored default is the caller's object,
                            // not the parsed clone.
                            node_string = jie.Serialize(node);
                            json_instance_clone = jie.Deserialize(this, node_string);

                            if(json_instance_clone == null) throw
                                new ArgumentException("SetDefaultValue: The JsonInstanceObject is invalid for the " + ObjectType + " type");

                            // The default is renamed to String.Empty so it is not tied to a
                            // property name.
                            JsonInstanceObject.SetObjectName(String.Empty,node);
                            _default_instance_object = node;
                        }
                        break;
                    case JSON_TYPE.BOOLEAN:
                        {
                            // An instance object passed in for a primitive type is stored as
                            // given, without any check against this schema.
                            if (default_value.GetType() == typeof(JsonInstanceObject))
                            {
                                _default_instance_object = (JsonInstanceObject)default_value;
                            }
                            else 
                            {
                                if(!default_value.GetType().ToString().Equals("System.Boolean")) throw 
                                    new ArgumentException("SetDefaultValue: The default value parameter is invalid for the " + ObjectType + " type");

                                // Primitive values are wrapped with a nameless copy of this
                                // schema, so the default does not refer back to this object.
                                json_schema_object = JsonSchemaObject.CopyObject(this);
                                JsonSchemaObject.ReplaceObjectName(String.Empty, json_schema_object);
                                _default_instance_object = new JsonInstanceObject(json_schema_object, Convert.ToBoolean(default_value));
                            }
                        }
                        break;
                    case JSON_TYPE.INTEGER:
                        {

                            if (default_value.GetType() == typeof(JsonInstanceObject))
                            {
                                _default_instance_object = (JsonInstanceObject)default_value;
                            }
                            else
                            {
                                // Both Int32 and Int64 values are accepted and stored as Int64.
                                // For example 5 becomes 5L.
                                if (!default_value.GetType().ToString().Equals("System.Int64") &&
                                    !default_value.GetType().ToString().Equals("System.Int32")) throw
                                     new ArgumentException("SetDefaultValue: The default value parameter is invalid for the " + ObjectType + " type");

                                json_schema_object = JsonSchemaObject.CopyObject(this);
                                JsonSchemaObject.ReplaceObjectName(String.Empty, json_schema_object);
                                _default_instance_object = new JsonInstanceObject(json_schema_object, Convert.ToInt64(default_value));
                            }
                        }
                        break;
                    case JSON_TYPE.NUMBER:
                        {
                            if (default_value.GetType() == typeof(JsonInstanceObject))
                            {
                                _default_instance_object = (JsonInstanceObject)default_value;
                            }
                            else
                            {
                                // A NUMBER default also accepts integer values, which are widened
                                // to Double. For example 3 becomes 3.0.
                                if (!default_value.GetType().ToString().Equals("System.Int32") &&
                                   !default_value.GetType().ToString().Equals("System.Int64") &&
                                    !default_value.GetType().ToString().Equals("System.Double")) throw
                                    new ArgumentException("SetDefaultValue: The default value parameter is invalid for the " + ObjectType + " type");

                                json_schema_object = JsonSchemaObject.CopyObject(this);
                                JsonSchemaObject.ReplaceObjectName(String.Empty, json_schema_object);
                                _default_instance_object = new JsonInstanceObject(json_schema_object, Convert.ToDouble(default_value));
                            }
                        }
                        break;
                    case JSON_TYPE.NULL:
                        {
                            json_schema_object = JsonSchemaObject.CopyObject(this);
                            JsonSchemaObject.ReplaceObjectName(String.Empty, json_schema_object);
                            // A NULL default carries no value, only the nameless schema copy.
                            _default_instance_object = new JsonInstanceObject(json_schema_object);
                        }
                        break;
                    case JSON_TYPE.OBJECT:
                        {
                            if (default_value.GetType() != typeof(JsonInstanceObject)) throw
                                   new ArgumentException("SetDefaultValue: Invalid default value type for the JSON " + ObjectType + " type. Expected JsonInstanceObject type.");

                            jie = new JsonInstanceEngine(-1);
                            node = (JsonInstanceObject)default_value;

                            node_string = jie.Serialize(node);
                            json_instance_clone = jie.Deserialize(this, node_string);

                            if (json_instance_clone == null) throw
                                new ArgumentException("SetDefaultValue: The JsonInstanceObject is invalid for the " + ObjectType + " type");

                            JsonInstanceObject.SetObjectName(String.Empty, node);
                            _default_instance_object = node;
                        }
                        break;
                    case JSON_TYPE.STRING:
                        {
                            if (default_value.GetType() == typeof(JsonInstanceObject))
                            {
                                _default_instance_object = (JsonInstanceObject)default_value;
                            }
                            else
                            {
                                if (!default_value.GetType().ToString().Equals("System.String")) throw 
                                   new ArgumentException("SetDefaultValue: The default value parameter is invalid for the " + ObjectType + " type");

                                json_schema_object = JsonSchemaObject.CopyObject(this);
                                JsonSchemaObject.ReplaceObjectName(String.Empty, json_schema_object);
                                _default_instance_object = new JsonInstanceObject(json_schema_object, Convert.ToString(default_value));
                            }
                        }
                        break;
                }//switch
            }//try
            catch (ArgumentException)
            {
                // Argument errors from the checks above pass through unchanged.
                throw;
            }
            catch (Exception exception)
            {
                // Any other failure, such as a serialize or parse error, is turned into an
                // ArgumentException that includes the original exception text.
                throw new ArgumentException("SetDefaultValue: Unable to set the default value for the JSON " 
                    + ObjectType + " type  \nExcetion String: "
                    + exception.ToString());
            }
        }
        #endregion Public Methods
      
        #region Equality comparison for JSON schema objects.
        /// <summary>
        /// IEquatable type equals method that does complete check
        /// </summary>
        /// <param name="other_object"></param>
        /// <returns></returns>
        public bool Equals(JsonSchemaObject other_object)
        {
            //Do the basic comparison first
            bool is_equal = this.BasicEquals(other_object);

            // A default on one side only makes the two objects unequal. When both have a default,
            // the defaults are compared with Equals.
            if (DefaultInstanceObject == null && other_object.DefaultInstanceObject != null ||
                DefaultInstanceObject != null && other_object.DefaultInstanceObject == null) return false;
            else if (DefaultInstanceObject != null && other_object.DefaultInstanceObject != null)
                is_equal = is_equal && DefaultInstanceObject.Equals(other_object.DefaultInstanceObject);

            if (EnumInstanceObject == null && other_object.EnumInstanceObject != null ||
               EnumInstanceObject != null && other_object.EnumInstanceObject == null) return false;
            else if (EnumInstanceObject != null && other_object.EnumInstanceObject != null)
                is_equal = is_equal && EnumInstanceObject.Equals(other_object.EnumInstanceObject);

            // Definitions are compared entry by entry in order, using the basic comparison only.
            if (Definitions == null && other_object.Definitions != null ||
                Definitions != null && other_object.Definitions == null) return false;
            else if (Definitions != null && other_object.Definitions != null)
                is_equal = is_equal && IsObjectListBasicEqual(Definitions.ObjectList, other_object.Definitions.ObjectList);

            // IsRequired counts for full equality but not for BasicEquals. Two schemas differing
            // only in that flag are basic-equal but not equal.
            is_equal = is_equal && IsRequired.Equals(other_object.IsRequired);
            return is_equal;
        }


        /// <summary>
        /// A basic equality check done at the property value level
        /// </summary>
        /// <param name="other_object"></param>
        /// <returns></returns>
        public bool BasicEquals(JsonSchemaObject other_object)
        {
            bool is_equal = false;

            if (other_object == null) return false;
            // The same reference is always equal, even for an INVALID object that has neither a
            // constraint nor a reference.
            if (Object.ReferenceEquals(this, other_object)) return true;
            if (!other_object.ObjectType.Equals(ObjectType)) return false;

            // A null string and an empty string count as the same value in all of the following
            // string checks.
            if (!String.IsNullOrEmpty(ObjectName) && String.IsNullOrEmpty(other_object.ObjectName)) return false;
            if (String.IsNullOrEmpty(ObjectName) && !String.IsNullOrEmpty(other_object.ObjectName)) return false;
            if (!String.IsNullOrEmpty(ObjectName) && !String.IsNullOrEmpty(other_object.ObjectName)
                 && !ObjectName.Equals(other_object.ObjectName)) return false;

            if (!String.IsNullOrEmpty(ObjectName) && String.IsNullOrEmpty(other_object.ObjectName)) return false;
            if (String.IsNullOrEmpty(ObjectName) && !String.IsNullOrEmpty(other_object.ObjectName)) return false;
            if (!String.IsNullOrEmpty(ObjectName) && !String.IsNullOrEmpty(other_object.ObjectName)
                 && !ObjectName.Equals(other_object.ObjectName)) return false;

            if (!String.IsNullOrEmpty(Title) && String.IsNullOrEmpty(other_object.Title)) return false;
            if (String.IsNullOrEmpty(Title) && !String.IsNullOrEmpty(other_object.Title)) return false;
            if (!String.IsNullOrEmpty(Title) && !String.IsNullOrEmpty(other_object.Title)
                 && !Title.Equals(other_object.Title)) return false;

            if (!String.IsNullOrEmpty(ObjectID) && String.IsNullOrEmpty(other_object.ObjectID)) return false;
            if (String.IsNullOrEmpty(ObjectID) && !String.IsNullOrEmpty(other_object.ObjectID)) return false;
            if (!String.IsNullOrEmpty(ObjectID) && !String.IsNullOrEmpty(other_object.ObjectID)
                 && !ObjectID.Equals(other_object.ObjectID)) return false;

            if (!String.IsNullOrEmpty(Description) && String.IsNullOrEmpty(other_object.Description)) return false;
            if (String.IsNullOrEmpty(Description) && !String.IsNullOrEmpty(other_object.Description)) return false;
            if (!String.IsNullOrEmpty(Description) && !String.IsNullOrEmpty(other_object.Description)
                 && !Description.Equals(other_object.Description)) return false;
            
            switch (ObjectType)
            {
                case JSON_TYPE.NUMBER:
                    is_equal = MinimumValue.Equals(other_object.MinimumValue) &&
                             MaximumValue.Equals(other_object.MaximumValue) &&
                             MultipleOfValue.Equals(other_object.MultipleOfValue) &&
                             ExclusiveMinimum.Equals(other_object.ExclusiveMinimum) &&
                             ExclusiveMaximum.Equals(other_object.ExclusiveMaximum);
                    break;
                case JSON_TYPE.INTEGER:
                    is_equal = MinimumValue.Equals(other_object.MinimumValue) &&
                             MaximumValue.Equals(other_object.MaximumValue) &&
                             MultipleOfValue.Equals(other_object.MultipleOfValue) &&
                             ExclusiveMinimum.Equals(other_object.ExclusiveMinimum) &&
                             ExclusiveMaximum.Equals(other_object.ExclusiveMaximum);
                    break;
                case JSON_TYPE.STRING:
                     is_equal = MaximumLength.Equals(other_object.MaximumLength) &&
                             MinimumLength.Equals(other_object.MinimumLength);

                    // Patterns are compared only when both sides have one. A pattern on one side
                    // only makes the objects unequal.
                    if (String.IsNullOrEmpty(Pattern) && !String.IsNullOrEmpty(other_object.Pattern))
                    {
                        is_equal = false;
                        break;
                    }
                    else if (!String.IsNullOrEmpty(Pattern) && String.IsNullOrEmpty(other_object.Pattern))
                    {
                        is_equal = false;
                        break;
                    }
                    else if (!String.IsNullOrEmpty(Pattern) && !String.IsNullOrEmpty(other_object.Pattern))
                    {
                        is_equal = is_equal && Pattern.Equals(other_object.Pattern);
                        break;
                    }
                    break;
                // BOOLEAN and NULL schemas have no settings beyond the common fields, which were
                // already compared.
                case JSON_TYPE.BOOLEAN:
                    is_equal = true;
                    break;
                case JSON_TYPE.ARRAY:
                    is_equal = MaximumItems.Equals(other_object.MaximumItems) &&
                             MinimumItems.Equals(other_object.MinimumItems) &&
                             UniqueItems.Equals(other_object.UniqueItems) &&
                             AdditionalItemsBool.Equals(other_object.AdditionalItemsBool);

                    // Additional items and array items are compared in order, so the same items in
                    // a different order are unequal.
                    is_equal = is_equal && IsObjectListBasicEqual(AdditionalItemsList, other_object.AdditionalItemsList);
                    if(!is_equal) break;
                    is_equal = is_equal && IsObjectListBasicEqual(ObjectList, other_object.ObjectList);
                    break;
               case JSON_TYPE.NULL:
                    is_equal = true; 
                    break;
               case JSON_TYPE.OBJECT:
                    is_equal = Version.Equals(other_object.Version) &&
                               AdditionalPropertiesBool.Equals(other_object.AdditionalPropertiesBool) &&
                               MaximumProperties.Equals(other_object.MaximumProperties) &&
                               MinimumProperties.Equals(other_object.MinimumProperties);

                    // Cheap scalar checks come first; the nested lists are compared only when
                    // these match.
                    if (!is_equal) break;
                    else if(!IsPatternPropertiesEqual(PatternProperties,other_object.PatternProperties))
                    {
                        is_equal = false;
                        break;
                    }
                    else if (!IsDependenciesEqual(DependenciesObject, other_object.DependenciesObject))
                    {
                        is_equal = false;
                        break;
                    }
                    else if (!IsObjectListBasicEqual(AdditionalPropertiesList, other_object.AdditionalPropertiesList))
                    {
                        is_equal = false;
                        break;
                    }
                    else if(!IsObjectListEqual(ObjectList, other_object.ObjectList))
                    {
                        is_equal = false;
                        break;
                    }
                    break;
               default:
                    // Objects that have no JSON type are compared by constraint members or by
                    // reference URI and type. If they have neither, is_equal stays false.
                    if (ObjectConstraint != JSON_CONSTRAINT_TYPE.INVALID)
                        is_equal = IsObjectListBasicEqual(ObjectList, other_object.ObjectList);
                    else if (SchemaReferenceType != JSON_POINTER_TYPE.INVALID)
                    {
                        is_equal = SchemaReferenceUri.Equals(other_object.SchemaReferenceUri) &&
                                    SchemaReferenceType.Equals(other_object.SchemaReferenceType);

                    }
                    break;
            }
            return is_equal;
        }

        bool IsObjectListBasicEqual(List<JsonSchemaObject> object_list_a, List<JsonSchemaObject> object_list_b)
        {
            if (object_list_a == null && object_list_b == null) return true;
            else if (object_list_a != null && object_list_b == null) return false;
            else if (object_list_a == null && object_list_b != null) return false;
            else if (object_list_a != null && object_list_b != null && object_list_a.Count != object_list_b.Count) return false;

            // Elements are matched by position, not searched for, so the order of entries matters.
            for (int i = 0; i < object_list_a.Count; i++)
            {
                if (!object_list_a[i].BasicEquals(object_list_b[i])) return false;
            }

            return true;
        }

        bool IsObjectListEqual(List<JsonSchemaObject> object_list_a, List<JsonSchemaObject> object_list_b)
        {
            if (object_list_a == null && object_list_b == null) return true;
            else if (object_list_a != null && object_list_b == null) return false;
            else if (object_list_a == null && object_list_b != null) return false;
            else if (object_list_a != null && object_list_b != null && object_list_a.Count != object_list_b.Count) return false;

            for (int i = 0; i < object_list_a.Count; i++)
            {
                if (!object_list_a[i].Equals(object_list_b[i])) return false;
            }

            return true;
        }

        bool IsPropertiesEqual(JsonSchemaObject properties_a, JsonSchemaObject properties_b)
        {
            if (properties_a == null && properties_a == null) return true;
            else if (properties_a == null && properties_a != null) return false;
            else if (properties_a != null && properties_a == null) return false;

            return IsObjectListEqual(properties_a.ObjectList, properties_a.ObjectList);
        }

        bool IsDependenciesEqual(JsonSchemaObject dependency_object_a, JsonSchemaObject dependency_object_b)
        {
            if (dependency_object_a == null && dependency_object_b == null) return true;
            else if (dependency_object_a != null && dependency_object_b == null) return false;
            else if (dependency_object_a == null && dependency_object_b != null) return false;
            else if(dependency_object_a.ObjectList == null && dependency_object_b.ObjectList != null) return false;
            else if (dependency_object_a.ObjectList != null && dependency_object_b.ObjectList == null) return false;
            else if (dependency_object_a.ObjectList.Count != dependency_object_b.ObjectList.Count) return false;
            else if (dependency_object_a.DependenciesType != dependency_object_b.DependenciesType) return false;

            List<JsonSchemaObject> object_list_a = dependency_object_a.ObjectList;
            List<JsonSchemaObject> object_list_b = dependency_object_b.ObjectList;

            for (int i = 0; i < object_list_a.Count; i++)
            {
                // Dependency entries are matched by position and name, then their value lists are
                // compared with full Equals.
                if (!object_list_a[i].ObjectName.Equals(object_list_b[i].ObjectName)) return false;

                if (object_list_a[i].ObjectList == null && object_list_b[i].ObjectList != null) return false;
                else if (object_list_a[i].ObjectList != null && object_list_b[i].ObjectList == null) return false;

                if (!IsObjectListEqual(object_list_a[i].ObjectList, object_list_b[i].ObjectList)) return false;
            }

            return true;
        }

        bool IsPatternPropertiesEqual(JsonSchemaObject pattern_property_a, JsonSchemaObject pattern_property_b)
        {
            if (pattern_property_a == null && pattern_property_b == null) return true;
            else if (pattern_property_a != null && pattern_property_b == null) return false;
            else if (pattern_property_a == null && pattern_property_b != null) return false;
            
            // Pattern properties are compared in the order they were added. The patterns act as
            // names, so each pattern is compared as part of the name.
            return IsObjectListEqual(pattern_property_a.ObjectList, pattern_property_b.ObjectList);
        }
        #endregion Equality comparison of the JSON schema objects.
      
        /// <summary>
        /// Method to set the instance value object for this JsonSchemaObject
        /// </summary>
        /// <param name="instance_object">The instance object </param>
        public void SetMyInstanceObject(JsonInstanceObject instance_object)
        {
            if (instance_object == null) return;
            
            //Set the jsonInstance object
            _my_instance_object = JsonInstanceObject.CopyObject(instance_object);
        }

        /// <summary>
        /// Set the IsRequired property for this JSON schema object and all
        /// child objects to false
        /// </summary>
        /// <param name="json_schema_object"></param>
        void SetRequiredToFalse(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null) return;
            
            //Replace the current node with the new values
            json_schema_object._is_required = false;
       
            // The recursion stops at nested OBJECT schemas, so the properties of an embedded
            // object keep their own required flags. Only array, constraint and container children
            // are cleared.
            if(json_schema_object.ObjectList == null || json_schema_object.ObjectList.Count < 1 ||
                json_schema_object.ObjectType == JSON_TYPE.OBJECT) return;
           
            for (int i = 0; i < json_schema_object.ObjectList.Count; i++) SetRequiredToFalse(json_schema_object.ObjectList[i]);
        }
     
        /// <summary>
        /// Method to find a JsonSchemaObject object withint a JsonSchemaObject object
        /// by the ID
        /// </summary>
        /// <param name="json_schema_id">The ID to use to find the schema object</param>
        /// <param name="json_schema_object">The root schema object to search for the schema ID</param>
        public static JsonSchemaObject FindSchemaObjectByID(string json_schema_id, JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || String.IsNullOrEmpty(json_schema_id)) return null;
            // The root itself is never checked; only its descendants are searched.
            return FindSchemaObjectByID(json_schema_id, json_schema_object.ObjectList);
        }

        /// <summary>
        /// Method to find a JsonSchemaObject object within a JsonSchemaObject object
        /// by the ID of the schema objuct
        /// </summary>
        /// <param name="json_schema_id">The ID to use to find the schema object</param>
        /// <param name="json_schema_object_list">The list of root schema objects to search for the schema ID</param>
        public static JsonSchemaObject FindSchemaObjectByID(string json_schema_id, List<JsonSchemaObject> json_schema_object_list)
        {
            if (json_schema_object_list == null || json_schema_object_list.Count < 1 || 
                String.IsNullOrEmpty(json_schema_id)) return null;

            JsonSchemaObject found_schema_object = null;

            foreach (JsonSchemaObject json_schema in json_schema_object_list)
            {
                // The search is depth-first in list order. The first match is returned, so a
                // duplicate ID deeper in the tree or later in the list is never reached.
                if (!String.IsNullOrEmpty(json_schema.ObjectID) && json_schema.ObjectID.Equals(json_schema_id)) return json_schema;

                // Only ObjectList is searched. Definitions, additional items and properties,
                // pattern properties and dependencies are not searched.
                found_schema_object = FindSchemaObjectByID(json_schema_id, json_schema.ObjectList);

                if (found_schema_object != null) return found_schema_object;
            }

            return null;
        }

        /// <summary>
        /// Method to find a JsonSchemaObject object withint a JsonSchemaObject object
        /// by the name
        /// </summary>
        /// <param name="json_schema_id">The ID to use to find the schema object</param>
        /// <param name="json_schema_object">The root schema object to search for the schema ID</param>
        public static JsonSchemaObject FindSchemaObjectByName(string json_schema_name, JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || String.IsNullOrEmpty(json_schema_name)) return null;
            return FindSchemaObjectByName(json_schema_name, json_schema_object.ObjectList);
        }

        /// <summary>
        /// Method to find a JsonSchemaObject object withint a JsonSchemaObject object
        /// by the name
        /// </summary>
        /// <param name="json_schema_id">The ID to use to find the schema object</param>
        /// <param name="json_schema_object_list">The list of root schema objects to search for the schema ID</param>
        public static JsonSchemaObject FindSchemaObjectByName(string json_schema_name, List<JsonSchemaObject> json_schema_object_list)
        {
            if (json_schema_object_list == null || json_schema_object_list.Count < 1 || 
                String.IsNullOrEmpty(json_schema_name)) return null;

            JsonSchemaObject found_schema_object = null;

            foreach (JsonSchemaObject json_schema in json_schema_object_list)
            {
                // The first match by name is returned, depth-first. Array items and additional
                // schemas have empty names, so they are never found by name.
                if (!String.IsNullOrEmpty(json_schema.ObjectName) && json_schema.ObjectName.Equals(json_schema_name)) return json_schema;

                found_schema_object = FindSchemaObjectByName(json_schema_name, json_schema.ObjectList);

                if (found_schema_object != null) return found_schema_object;
            }

            return null;
        }
        
        /// <summary>
        /// Method to replace a schema object name with a new name
        /// </summary>
        /// <param name="new_name">The new name</param>
        /// <param name="json_schema_object">The schema object whose name is to be changed</param>
        public static void ReplaceObjectName(string new_name, JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null) return;

            // The name is changed on the object itself. The object's parent list does not re-check
            // uniqueness.
            json_schema_object._object_name = new_name;
        }

        /// <summary>
        /// Method to replace the required flag of a schema object with a new value
        /// </summary>
        /// <param name="is_required">Value to set required to</param>
        /// <param name="json_schema_object">The schema object whose required flag is to be changed</param>
        public static void ReplaceObjectIsRequired(bool is_required, JsonSchemaObject json_schema_object)
        {
            json_schema_object._is_required = is_required;
        }
        
        /// <summary>
        /// A public method to copy a JsonSchemaObject object
        /// </summary>
        /// <param name="json_schema_object">The schema object to be copied</param>
        /// <returns>The copy</returns>
        public static JsonSchemaObject CopyObject(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null) return json_schema_object;

            JsonSchemaObject copied_object = null;

            // The order of these checks matters. A concrete JSON type is checked first; then a
            // constraint that has at least one member; then a reference URI; then a dependency
            // type. Anything left is copied as a plain container.
            if (json_schema_object.ObjectType == JSON_TYPE.INTEGER) copied_object =
                CopySchemaInteger(json_schema_object);
            else if (json_schema_object.ObjectType == JSON_TYPE.NUMBER) copied_object =
                CopySchemaDouble(json_schema_object);
            else if (json_schema_object.ObjectType == JSON_TYPE.STRING) copied_object =
                CopySchemaString(json_schema_object);
            else if (json_schema_object.ObjectType == JSON_TYPE.BOOLEAN) copied_object =
                CopySchemaBoolean(json_schema_object);
            else if (json_schema_object.ObjectType == JSON_TYPE.ARRAY) copied_object =
                CopySchemaArray(json_schema_object);
            else if (json_schema_object.ObjectType == JSON_TYPE.OBJECT) copied_object =
                CopySchemaObject(json_schema_object);
            else if (json_schema_object.ObjectType == JSON_TYPE.NULL) copied_object =
                CopySchemaNull(json_schema_object);
            else if ((json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ALLOF ||
                    json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ANYOF ||
                    json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ONEOF ||
                    json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.NOT) &&
                    json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0) copied_object =
                CopySchemaConstraint(json_schema_object);
            else if (!String.IsNullOrEmpty(json_schema_object.SchemaReferenceUri)) copied_object =
                CopySchemaRef(json_schema_object);
            else if (json_schema_object.DependenciesType != JSON_DEPENDENCY_TYPE.INVALID) copied_object =
                CopyDependency(json_schema_object);
            else copied_object = CopyBasic(json_schema_object);
            
            // Default and enum instances are copied separately, because the per-type copy methods
            // rebuild the object only from its constructor arguments.
            if (copied_object != null)
            {
                copied_object._default_instance_object = JsonInstanceObject.CopyObject(json_schema_object.DefaultInstanceObject);
                // An enum instance with no items is not copied, so the copy's EnumInstanceObject
                // stays null.
                if (json_schema_object.EnumInstanceObject != null &&
                    json_schema_object.EnumInstanceObject.ObjectList != null &&
                    json_schema_object.EnumInstanceObject.ObjectList.Count > 0)
                {
                    copied_object._enum_instance_object = JsonInstanceObject.CopyObject(json_schema_object.EnumInstanceObject);
                }
            }

            // Definitions are re-added through AddDefinitions, which copies each entry again and
            // keeps them unique by name.
            if(json_schema_object.Definitions != null && 
                json_schema_object.Definitions.ObjectList != null && 
                json_schema_object.Definitions.ObjectList.Count > 0)
            {
                copied_object.AddDefinitions(json_schema_object.Definitions.ObjectList);
            }

            return copied_object;
        }

        /// <summary>
        /// Method to copy a JsonSchemaObject of type JSON_TYPE = STRING
        /// </summary>
        /// <param name="json_schema_object">The object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopySchemaString(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || json_schema_object.ObjectType != JSON_TYPE.STRING) return null;
            // The copy goes back through the STRING constructor, so the length bounds are checked
            // again. The pattern is already anchored, so anchoring it again changes nothing.
            JsonSchemaObject new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                            json_schema_object.MinimumLength,
                                            json_schema_object.MaximumLength,
                                            json_schema_object.Pattern,
                                            json_schema_object.Description,
                                            json_schema_object.IsRequired);

            new_json_schema_object.Title = json_schema_object.Title;
            new_json_schema_object.ObjectID = json_schema_object.ObjectID;

            return new_json_schema_object;
        }

        /// <summary>
        /// Method to copy a JsonSchemaObject of type JSON_TYPE = INTEGER
        /// </summary>
        /// <param name="json_schema_object">The object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopySchemaInteger(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || json_schema_object.ObjectType != JSON_TYPE.INTEGER) return null;

            // The numeric constructor does not take the exclusive flags, so they are copied right
            // after construction.
            JsonSchemaObject new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                            json_schema_object.ObjectType,
                                            json_schema_object.MinimumValue,
                                            json_schema_object.MaximumValue,
                                            json_schema_object.MultipleOfValue,
                                            json_schema_object.Description,
                                            json_schema_object.IsRequired);

            new_json_schema_object.ExclusiveMaximum = json_schema_object.ExclusiveMaximum;
            new_json_schema_object.ExclusiveMinimum = json_schema_object.ExclusiveMinimum;
            new_json_schema_object.Title = json_schema_object.Title;
            new_json_schema_object.ObjectID = json_schema_object.ObjectID;

            return new_json_schema_object;
        }

        /// <summary>
        /// Method to copy a JsonSchemaObject of type JSON_TYPE = NUMBER
        /// </summary>
        /// <param name="json_schema_object">The object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopySchemaDouble(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || json_schema_object.ObjectType != JSON_TYPE.NUMBER) return null;

            JsonSchemaObject new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                            json_schema_object.ObjectType,
                                            json_schema_object.MinimumValue,
                                            json_schema_object.MaximumValue,
                                            json_schema_object.MultipleOfValue,
                                            json_schema_object.Description,
                                            json_schema_object.IsRequired);

            new_json_schema_object.ExclusiveMaximum = json_schema_object.ExclusiveMaximum;
            new_json_schema_object.ExclusiveMinimum = json_schema_object.ExclusiveMinimum;
            new_json_schema_object.Title = json_schema_object.Title;
            new_json_schema_object.ObjectID = json_schema_object.ObjectID;

            return new_json_schema_object;
        }

        /// <summary>
        /// Method to copy a JsonSchemaObject of type JSON_TYPE = BOOLEAN
        /// </summary>
        /// <param name="json_schema_object">The object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopySchemaBoolean(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || json_schema_object.ObjectType != JSON_TYPE.BOOLEAN) return null;

            JsonSchemaObject new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                            json_schema_object.ObjectType,
                                            json_schema_object.Description,
                                            json_schema_object.IsRequired);

            new_json_schema_object.Title = json_schema_object.Title;
            new_json_schema_object.ObjectID = json_schema_object.ObjectID;
            
            return new_json_schema_object;
        }

        /// <summary>
        /// Method to copy a JsonSchemaObject of type JSON_TYPE = NULL 
        /// </summary>
        /// <param name="json_schema_object">The object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopySchemaNull(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || json_schema_object.ObjectType != JSON_TYPE.NULL) return null;

            JsonSchemaObject new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                                json_schema_object.ObjectType,
                                                json_schema_object.Description,
                                                json_schema_object.IsRequired);

            new_json_schema_object.Title = json_schema_object.Title;
            new_json_schema_object.ObjectID = json_schema_object.ObjectID;

            return new_json_schema_object;
        }

        /// <summary>
        /// Method to copy a JsonSchemaObject of type JSON_TYPE = OBJECT
        /// </summary>
        /// <param name="json_schema_object">The object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopySchemaObject(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || json_schema_object.ObjectType != JSON_TYPE.OBJECT) return null;

            JsonSchemaObject new_json_schema_object = null; 

            // Only the first additional properties schema is carried into the copy, because the
            // constructor takes a single schema.
            if(json_schema_object.AdditionalPropertiesList != null && 
                json_schema_object.AdditionalPropertiesList.Count > 0)
            {
                // This constructor does not take a version, title or ID, so those are set after
                // construction.
                new_json_schema_object  = new JsonSchemaObject(json_schema_object.ObjectName,
                                               json_schema_object.MinimumProperties,
                                               json_schema_object.MaximumProperties,
                                               json_schema_object.AdditionalPropertiesList[0],
                                               json_schema_object.Description,
                                               json_schema_object.IsRequired);
            }
            else
            {
                new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                               json_schema_object.MinimumProperties,
                                               json_schema_object.MaximumProperties,
                                               json_schema_object.AdditionalPropertiesBool,
                                               json_schema_object.Description,
                                               json_schema_object.IsRequired);
            }

            new_json_schema_object.Title = json_schema_object.Title;
            new_json_schema_object.ObjectID = json_schema_object.ObjectID;
            new_json_schema_object._version = json_schema_object._version;

            // Properties are re-added through AddObject, so each child is copied again and its
            // parent becomes the new object, not the source.
            if(json_schema_object != null && 
                json_schema_object.ObjectList != null && 
                json_schema_object.ObjectList.Count > 0)
            {
                foreach (JsonSchemaObject json_schema in json_schema_object.ObjectList) new_json_schema_object.AddObject(json_schema);
            }

            // Dependencies are rebuilt only after the properties are added, because
            // AddDependencies checks every dependency name against the new object's property list
            // and needs at least two properties there.
            if(json_schema_object.DependenciesObject != null && 
                json_schema_object.DependenciesObject.ObjectList != null && 
                json_schema_object.DependenciesObject.ObjectList.Count > 0)
            {
                new_json_schema_object.AddDependencies(
                    json_schema_object.DependenciesObject.DependenciesType,
                    json_schema_object.DependenciesObject.ObjectList);
            }

            // The stored pattern properties already carry their anchored pattern as the name.
            // Passing that name back through AddPatternProperty leaves it unchanged; for example
            // "^a.*$" stays "^a.*$".
            if(json_schema_object.PatternProperties != null &&
                json_schema_object.PatternProperties.ObjectList != null &&
                json_schema_object.PatternProperties.ObjectList.Count > 0)
            {
                foreach (JsonSchemaObject json_schema in json_schema_object.PatternProperties.ObjectList)
                {
                    new_json_schema_object.AddPatternProperty(json_schema, json_schema.ObjectName);
                }
            }

            return new_json_schema_object;
        }

        /// <summary>
        /// Method to copy a JsonSchemaObject of type JSON_TYPE = ARRAY
        /// </summary>
        /// <param name="json_schema_object">The object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopySchemaArray(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || json_schema_object.ObjectType != JSON_TYPE.ARRAY) return null;

            JsonSchemaObject new_json_schema_object = null;

            // Only the first additional items schema is carried over. When none exists, the
            // boolean flag is copied instead.
            if(json_schema_object.AdditionalItemsList != null && 
                json_schema_object.AdditionalItemsList.Count > 0)
            {
                new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                               json_schema_object.MinimumItems,
                                               json_schema_object.MaximumItems,
                                               json_schema_object.UniqueItems,
                                               json_schema_object.AdditionalItemsList[0],
                                               json_schema_object.Description,
                                               json_schema_object.IsRequired);
            }
            else
            {
                new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                               json_schema_object.MinimumItems,
                                               json_schema_object.MaximumItems,
                                               json_schema_object.UniqueItems,
                                               json_schema_object.AdditionalItemsBool,
                                               json_schema_object.Description,
                                               json_schema_object.IsRequired);
            }

            new_json_schema_object.Title = json_schema_object.Title;
            new_json_schema_object.ObjectID = json_schema_object.ObjectID;

            if(json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0)
            {
                foreach (JsonSchemaObject json_schema in json_schema_object.ObjectList) new_json_schema_object.AddObject(json_schema);
            }

            return new_json_schema_object;
        }

        /// <summary>
        /// Method to copy a JsonSchemaObject with nested objects for constrained types :allOf, anyOf, oneOf, not.
        /// </summary>
        /// <param name="json_schema_object">The object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopySchemaConstraint(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || json_schema_object.ObjectType == JSON_TYPE.INVALID &&
                json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.INVALID) return null;

            JsonSchemaObject new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                           json_schema_object.ObjectConstraint,
                                           json_schema_object.Description,
                                           json_schema_object.IsRequired);

            new_json_schema_object.Title = json_schema_object.Title;
            new_json_schema_object.ObjectID = json_schema_object.ObjectID;

            if(json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0)
            {
                foreach (JsonSchemaObject json_schema in json_schema_object.ObjectList) new_json_schema_object.AddObject(json_schema);
            }

            return new_json_schema_object;
        }

        /// <summary>
        /// Method to copy a JsonSchemaObject of that is represented by a schema object reference (URI) only.
        /// </summary>
        /// <param name="json_schema_object">The reference object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopySchemaRef(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || json_schema_object.ObjectType != JSON_TYPE.INVALID &&
                String.IsNullOrEmpty(json_schema_object.SchemaReferenceUri)) return null;

            JsonSchemaObject new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                           json_schema_object.SchemaReferenceType,
                                           json_schema_object.SchemaReferenceUri,
                                           json_schema_object.Description,
                                           json_schema_object.IsRequired);

            new_json_schema_object.Title = json_schema_object.Title;
            new_json_schema_object.ObjectID = json_schema_object.ObjectID;

            return new_json_schema_object;
        }

        /// <summary>
        /// Not Implemented
        /// Method to copy a JsonSchemaObject that is represented by a dependency.
        /// </summary>
        /// <param name="json_schema_object">The dependency object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopyDependency(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null || json_schema_object.ObjectType == JSON_TYPE.INVALID &&
                json_schema_object.DependenciesType != JSON_DEPENDENCY_TYPE.INVALID) return null;

            throw new Exception("CopyDependency: Not Implemented yet");
        }

        /// <summary>
        /// Method to copy a basic JsonSchemaObject together with its object list.
        /// </summary>
        /// <param name="json_schema_object">The object to be copied</param>
        /// <returns>The copied object</returns>
        static JsonSchemaObject CopyBasic(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null) return null;

            JsonSchemaObject new_json_schema_object = new JsonSchemaObject(json_schema_object.ObjectName,
                                                                           json_schema_object.ObjectType,
                                                                           json_schema_object.Description,
                                                                           json_schema_object.IsRequired);

            // Children are copied with CopyList rather than AddObject. Their parent links are
            // therefore not set, and no name de-duplication happens.
            new_json_schema_object._object_list = CopyList(json_schema_object.ObjectList);
            return new_json_schema_object;
        }

        /// <summary>
        /// Static private method to copy a JSON Schema object list recursively
        /// </summary>
        /// <param name="json_schema_object_list">The schema object list to be copied</param>
        /// <returns>The copy</returns>
        static List<JsonSchemaObject> CopyList(List<JsonSchemaObject> json_schema_object_list)
        {
            if (json_schema_object_list == null) return null;

            List<JsonSchemaObject> new_json_object_list = new List<JsonSchemaObject>();
            // Each entry is deep-copied through CopyObject, so nested lists are copied
            // recursively.
            foreach (JsonSchemaObject json_schema_object in json_schema_object_list) new_json_object_list.Add(CopyObject(json_schema_object));
            return new_json_object_list;
        }
        #region Print Methods
        /// <summary>
        /// Method to print the JSON schema object
        /// </summary>
        /// <param name="json_schema_object">The object to be printed</param>
        /// <returns>The string representation</returns>
        public static string PrintObject(JsonSchemaObject json_schema_object)
        {
            if (json_schema_object == null) return String.Empty;

            StringBuilder sb = new StringBuilder();

            // The order matches CopyObject, except that a reference is tested before a constraint.
            // An object with no type is printed as a reference only if both its URI and its
            // reference type are set.
            if (json_schema_object.ObjectType == JSON_TYPE.NUMBER) sb.Append(PrintNumberSchema(json_schema_object)).Append(Environment.NewLine);
            else if (json_schema_object.ObjectType == JSON_TYPE.INTEGER) sb.Append(PrintIntegerSchema(json_schema_object)).Append(Environment.NewLine);
            else if (json_schema_object.ObjectType == JSON_TYPE.STRING) sb.Append(PrintStringSchema(json_schema_object)).Append(Environment.NewLine);
            else if (json_schema_object.ObjectType == JSON_TYPE.BOOLEAN) sb.Append(PrintBooleanSchema(json_schema_object)).Append(Environment.NewLine);
            else if (json_schema_object.ObjectType == JSON_TYPE.ARRAY) sb.Append(PrintArraySchema(json_schema_object)).Append(Environment.NewLine);
            else if (json_schema_object.ObjectType == JSON_TYPE.OBJECT) sb.Append(PrintObjectSchema(json_schema_object)).Append(Environment.NewLine);
            else if (!String.IsNullOrEmpty(json_schema_object.SchemaReferenceUri) &&
                json_schema_object.SchemaReferenceType != JSON_POINTER_TYPE.INVALID) sb.Append(PrintRefTypeSchema(json_schema_object)).Append(Environment.NewLine);
            else if (
                   (json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ALLOF ||
                    json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ANYOF ||
                    json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.ONEOF ||
                    json_schema_object.ObjectConstraint == JSON_CONSTRAINT_TYPE.NOT) &&
                    json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0
                    ) sb.Append(PrintMultiTypeSchema(json_schema_object)).Append(Environment.NewLine);
            else sb.Append(PrintBasic(json_schema_object)).Append(Environment.NewLine);

            sb.Append(".........................................................").Append(Environment.NewLine);


            // Children are printed recursively after the separator line, so nested schemas appear
            // below their parent in depth-first order.
            if (json_schema_object.ObjectList != null && json_schema_object.ObjectList.Count > 0)
            {
                foreach (JsonSchemaObject json_object in json_schema_object.ObjectList)
                {
                    sb.Append(PrintObject(json_object)).Append(Environment.NewLine);
                }
            }
            
            // The default and the enum items are printed after all children, framed by their own
            // marker lines.
            if (json_schema_object.DefaultInstanceObject != null)
            {
                sb.Append(Environment.NewLine);
                sb.Append("                    Default Value").Append(Environment.NewLine);
                sb.Append("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^")
                    .Append(Environment.NewLine);
                sb.Append(JsonInstanceObject.PrintObject(json_schema_object.DefaultInstanceObject)).Append(Environment.NewLine);

                sb.Append("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^")
                    .Append(Environment.NewLine);
            }

            if (json_schema_object.EnumInstanceObject != null)
            {
                sb.Append(Environment.NewLine);
                sb.Append("                    Enum Items").Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx")
                    .Append(Environment.NewLine);
                sb.Append(JsonInstanceObject.PrintObject(json_schema_object.EnumInstanceObject)).Append(Environment.NewLine);

                sb.Append("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx")
                    .Append(Environment.NewLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Method to print the JSON string schema object
        /// </summary>
        /// <param name="json_schema_object">The object to be printed</param>
        /// <returns>The string representation</returns>
        static string PrintStringSchema(JsonSchemaObject json_schema_object)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Name: " + json_schema_object.ObjectName + "  ");
            sb.Append("Type: " + json_schema_object.ObjectType + "  ");
            sb.Append("Description: " + json_schema_object.Description + "  ");
            sb.Append("Is Required: " + json_schema_object.IsRequired.ToString() + "  ");
            sb.Append("ID:  " + json_schema_object.ObjectID).Append(Environment.NewLine);
            sb.Append("Minimum Length: " + json_schema_object.MinimumLength + "  ");
            sb.Append("Maximum Length: " + json_schema_object.MaximumLength + "  ");
            sb.Append("Pattern: " + json_schema_object.Pattern + "  ");

            return sb.ToString();
        }
        
        /// <summary>
        /// Method to print the JSON integer schema object
        /// </summary>
        /// <param name="json_schema_object">The object to be printed</param>
        /// <returns>The string representation</returns>
        static string PrintIntegerSchema(JsonSchemaObject json_schema_object)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Name: " + json_schema_object.ObjectName + "  ");
            sb.Append("Type: " + json_schema_object.ObjectType + "  ");
            sb.Append("Description: " + json_schema_object.Description + "  ");
            sb.Append("Is Required: " + json_schema_object.IsRequired.ToString() + "  ");
            sb.Append("ID:  " + json_schema_object.ObjectID).Append(Environment.NewLine);
            sb.Append("MultipleOf: " + json_schema_object.MultipleOfValue + "  ");
            sb.Append("Minimum Value: " + json_schema_object.MinimumValue + "  ");
            sb.Append("Maximum Value: " + json_schema_object.MaximumValue + "  ");
            sb.Append("Exclusive Minimum: " + json_schema_object.ExclusiveMinimum.ToString() + "  ");
            sb.Append("Exclusive Maximum:  " + json_schema_object.ExclusiveMaximum.ToString()).Append(Environment.NewLine);
            
            return sb.ToString();
        }

        /// <summary>
        /// Method to print the JSON number schema object
        /// </summary>
        /// <param name="json_schema_object">The object to be printed</param>
        /// <returns>The string representation</returns>
        static string PrintNumberSchema(JsonSchemaObject json_schema_object)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Name: " + json_schema_object.ObjectName + "  ");
            sb.Append("Type: " + json_schema_object.ObjectType + "  ");
            sb.Append("Description: " + json_schema_object.Description + "  ");
            sb.Append("Is Required: " + json_schema_object.IsRequired.ToString() + "  ");
            sb.Append("ID:  " + json_schema_object.ObjectID).Append(Environment.NewLine);
            sb.Append("Minimum Value: " + json_schema_object.MinimumValue + "  ");
            sb.Append("Maximum Value: " + json_schema_object.MaximumValue + "  ");
            sb.Append("Exclusive Minimum: " + json_schema_object.ExclusiveMinimum.ToString() + "  ");
            sb.Append("Exclusive Maximum:  " + json_schema_object.ExclusiveMaximum.ToString()).Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Method to print the JSON boolean schema object
        /// </summary>
        /// <param name="json_schema_object">The object to be printed</param>
        /// <returns>The string representation</returns>
        static string PrintBooleanSchema(JsonSchemaObject json_schema_object)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Name: " + json_schema_object.ObjectName + "  ");
            sb.Append("Type: " + json_schema_object.ObjectType + "  ");
            sb.Append("Description: " + json_schema_object.Description + "  ");
            sb.Append("Is Required: " + json_schema_object.IsRequired.ToString() + "  ");
            sb.Append("ID:  " + json_schema_object.ObjectID).Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Method to print the JSON Array schema object
        /// </summary>
        /// <param name="json_schema_object">The object to be printed</param>
        /// <returns>The string representation</returns>
        static string PrintArraySchema(JsonSchemaObject json_schema_object)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Name: " + json_schema_object.ObjectName + "  ");
            sb.Append("Type: " + json_schema_object.ObjectType + "  ");
            sb.Append("Description: " + json_schema_object.Description + "  ");
            sb.Append("Is Required: " + json_schema_object.IsRequired.ToString() + "  ");
            sb.Append("ID:  " + json_schema_object.ObjectID).Append(Environment.NewLine);
            sb.Append("Minimum Items: " + json_schema_object.MinimumItems + "  ");
            sb.Append("Maximum Items: " + json_schema_object.MaximumItems + "  ");
            sb.Append("Unique Items: " + json_schema_object.UniqueItems.ToString() + "  ");

            // Additional item schemas are printed in full when present; otherwise only the boolean
            // flag is printed.
            if (json_schema_object.AdditionalItemsList != null && json_schema_object.AdditionalItemsList.Count > 0)
            {
                 sb.Append(Environment.NewLine).Append(Environment.NewLine);
                sb.Append("                    Additional Items   ").Append(Environment.NewLine);
                sb.Append("    ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^\n");

                foreach (JsonSchemaObject json_object in json_schema_object.AdditionalItemsList)
                {
                    sb.Append(JsonSchemaObject.PrintObject(json_object)).Append(Environment.NewLine);
                }

                sb.Append(Environment.NewLine).Append("    ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^").Append(Environment.NewLine);
            }
            else sb.Append("Additional Items:  " + json_schema_object.AdditionalItemsBool.ToString()).Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Method to print the JSON object schema object
        /// </summary>
        /// <param name="json_schema_object">The object to be printed</param>
        /// <returns>The string representation</returns>
        static string PrintObjectSchema(JsonSchemaObject json_schema_object)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Name: " + json_schema_object.ObjectName + "  ");
            sb.Append("Type: " + json_schema_object.ObjectType + "  ");
            sb.Append("Description: " + json_schema_object.Description + "  ");
            sb.Append("Is Required: " + json_schema_object.IsRequired.ToString() + "  ");
            sb.Append("ID:  " + json_schema_object.ObjectID).Append(Environment.NewLine);
            sb.Append("Minimum Properties:" + json_schema_object.MinimumProperties).Append(Environment.NewLine);
            sb.Append("Maximum Properties:" + json_schema_object.MaximumProperties).Append(Environment.NewLine);
            
            // The version is printed only when it is set, which the root OBJECT constructors
            // always do.
            if(json_schema_object.Version != JSON_VERSION.INVALID) 
                sb.Append("JSON Version: " + json_schema_object.Version).Append(Environment.NewLine);

            if (json_schema_object.AdditionalPropertiesList != null && 
                json_schema_object.AdditionalPropertiesList.Count > 0)
            {
                sb.Append("               Additional Properties                   ").Append(Environment.NewLine);
                sb.Append("    ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^").Append(Environment.NewLine);

                foreach (JsonSchemaObject json_object in json_schema_object.AdditionalPropertiesList)
                {
                    sb.Append(PrintObject(json_object)).Append(Environment.NewLine);
                }

                sb.Append(Environment.NewLine).Append("    ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^").Append(Environment.NewLine);
            }
            else sb.Append("Additional Properties:  " + json_schema_object.AdditionalPropertiesBool.ToString())
                   .Append(Environment.NewLine);

            if (json_schema_object.PatternProperties != null && 
                json_schema_object.PatternProperties.ObjectList != null &&
                json_schema_object.PatternProperties.ObjectList.Count > 0)
            {
                sb.Append("                 Pattern Properties                   ").Append(Environment.NewLine);
                sb.Append("    ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^").Append(Environment.NewLine);

                foreach (JsonSchemaObject json_object in json_schema_object.PatternProperties.ObjectList)
                {
                    sb.Append(PrintObject(json_object)).Append(Environment.NewLine);
                }

                sb.Append(Environment.NewLine).Append("    ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^")
                    .Append(Environment.NewLine);
            }

            if (json_schema_object.DependenciesObject != null &&
                json_schema_object.DependenciesObject.ObjectList != null &&
                json_schema_object.DependenciesObject.ObjectList.Count > 0)
            {
                sb.Append(Environment.NewLine).Append("Dependencies Type:  " + 
                    json_schema_object.DependenciesObject.DependenciesType).Append(Environment.NewLine);
                sb.Append("                 Dependencies                   ").Append(Environment.NewLine);
                sb.Append("    ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^").Append(Environment.NewLine);

                // PROPERTY dependencies are printed as a name followed by the listed property
                // names. For example, a:  [b, c].
                if (json_schema_object.DependenciesObject.DependenciesType == JSON_DEPENDENCY_TYPE.PROPERTY)
                {
                    foreach (JsonSchemaObject dependency in json_schema_object.DependenciesObject.ObjectList)
                    {
                        sb.Append(dependency.ObjectName + ":  [" );
                        for(int i = 0; i < dependency.ObjectList.Count; i++)
                        {
                            if(i > 0) sb.Append(", ");
                            sb.Append(dependency.ObjectList[i].ObjectName);
                        }

                        sb.Append("]").Append(Environment.NewLine);
                    }
                }
                else if (json_schema_object.DependenciesObject.DependenciesType == JSON_DEPENDENCY_TYPE.SCHEMA)
                {
                    foreach (JsonSchemaObject dependency in json_schema_object.DependenciesObject.ObjectList)
                    {
                        sb.Append(PrintObject(dependency)).Append(Environment.NewLine);
                    }
                }

                sb.Append(Environment.NewLine).Append("    ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^")
                     .Append(Environment.NewLine);
            }
            return sb.ToString();
        }
       
        /// <summary>
        /// Method to print the JSON constraint schema object
        /// </summary>
        /// <param name="json_schema_object">The object to be printed</param>
        /// <returns>The string representation</returns>
        static string PrintMultiTypeSchema(JsonSchemaObject json_schema_object)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Name: " + json_schema_object.ObjectName + "  ");
            sb.Append("Constraint: " + json_schema_object.ObjectConstraint + "  ");
            sb.Append("Description: " + json_schema_object.Description + "  ");
            sb.Append("Is Required: " + json_schema_object.IsRequired.ToString() + "  ");
            sb.Append("ID:  " + json_schema_object.ObjectID).Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Method to print the JSON reference schema object
        /// </summary>
        /// <param name="json_schema_object">The object to be printed</param>
        /// <returns>The string representation</returns>
        static string PrintRefTypeSchema(JsonSchemaObject json_schema_object)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Name: " + json_schema_object.ObjectName + "  ");
            sb.Append("Type: " + json_schema_object.ObjectType + "  ");
            sb.Append("Description: " + json_schema_object.Description + "  ");
            sb.Append("Is Required: " + json_schema_object.IsRequired.ToString() + "  ");
            sb.Append("ID:  " + json_schema_object.ObjectID).Append(Environment.NewLine);
            sb.Append("Ref Type: " + json_schema_object.SchemaReferenceType).Append(Environment.NewLine);
            sb.Append("Ref Uri: " + json_schema_object.SchemaReferenceUri).Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Method to print the JSON basic schema object
        /// </summary>
        /// <param name="json_schema_object">The object to be printed</param>
        /// <returns>The string representation</returns>
        static string PrintBasic(JsonSchemaObject json_schema_object)
        {
            StringBuilder sb = new StringBuilder();
            // Only the name is printed for objects that have no type, constraint or reference,
            // such as the definitions and dependency holders.
            sb.Append("Name: " + json_schema_object.ObjectName + "  ");

            return sb.ToString();
        }
        #endregion Print Methods
    }
}
