using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using JsonUtilities;

namespace JsonEngine
{
    /// <summary>
    /// Serializes a JsonInstanceObject tree to text, and rebuilds such a tree from text. The text
    /// is first split into an AttributeObject tree, which is then mapped onto the JsonSchemaObject
    /// given to Deserialize.
    /// </summary>
    public class JsonInstanceEngine
    {
        /// <summary>
        /// This field is overwritten on every Deserialize call. Instances therefore keep state
        /// between calls and share it across any calls running at the same time.
        /// </summary>
        private JsonSchemaObject _top_level_json_schema_object = null;
        private int _instance_size_byte_limit = -1;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="instance_size_byte_limit"></param>
        public JsonInstanceEngine(int instance_size_byte_limit = -1)
        {
            // A value of -1, which is the default, means there is no size limit.
            _instance_size_byte_limit = instance_size_byte_limit;
        }

        /// <summary>
        /// Transforms the passed Json Value Object to a string
        /// </summary>
        /// <param name="json_data_object">Json Data Object containing the Json Value Object to serialize</param>
        /// <returns>A string containing the Json serialized data</returns>
        public string Serialize(JsonInstanceObject json_data_object)
        {
            // A null tree is rejected with ArgumentException, not ArgumentNullException.
            if (json_data_object == null)
                throw new ArgumentException("The JSON data object cannot be null");
            
            string json_instance = string.Empty;

            // convert instance object to string
            json_instance = GetJsonDataObjectString(json_data_object, false);

            return json_instance;
        }

        /// <summary>
        /// Transforms the passed Json Encoded data string to a Json Value Object.  If the Json Instance string doesn't match the
        /// Json Schema Object then an ArgumentException is thrown.
        /// </summary>
        /// <param name="json_schema_object">A Json Schema Object describing what the Json instance data string will look like</param>
        /// <param name="json_instance">A string containing Json data</param>
        /// <returns>A Json Value Object containing the Json Encoded data. If the Json Instance string doesn't match the
        /// Json Schema Object then an ArgumentException is thrown.</returns>
        public JsonInstanceObject Deserialize(JsonSchemaObject json_schema_object, string json_instance)
        {
            // validate the schema instance object and string
            if (json_schema_object == null)
                throw new ArgumentException("Deserialize:The Json Schema Object cannot be null");
            // Null and empty input are rejected before the size check and before any scanning.
            if (string.IsNullOrEmpty(json_instance))
                throw new ArgumentException("Deserialize:The Json Instance string cannot be null/empty");

            // do a byte size check
            if (_instance_size_byte_limit != -1)
            { // specified a size limit
                // The limit counts UTF-8 bytes, not characters, so "é" counts as 2 toward it. Only
                // -1 turns the check off. A limit of 0, or any other negative value, rejects every
                // string that reaches this point, because any non-empty string has a length above
                // it.
                if (Encoding.UTF8.GetBytes(json_instance).Length > _instance_size_byte_limit)
                    throw new ArgumentException("Deserialize:The Json Instance string size in bytes cannot exceed the specified maximum of " + _instance_size_byte_limit.ToString() + " bytes");
            } // specified a size limit

            // save the reference
            _top_level_json_schema_object = json_schema_object ;

            return DoSchemaInstanceScan(json_instance);
        }

        //******************************************************
        // PRIVATE METHODS
        //******************************************************

        private string GetJsonDataObjectString(JsonInstanceObject json_instance_object, bool is_array_item)
        {
            // A null child adds nothing to the output.
            if (json_instance_object == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            switch (json_instance_object.ObjectType)
            {
                case JSON_TYPE.NUMBER:
                    // Items inside an array are written as bare values. Their names are left out
                    // even when set, because JSON arrays hold no keys.
                    if (!string.IsNullOrEmpty(json_instance_object.ObjectName) && !is_array_item)
                        sb.Append(Environment.NewLine).Append("\"" + JsonUtility.DoTokenEscape(json_instance_object.ObjectName, false) + "\": ");
                    sb.Append(Convert.ToString(json_instance_object.ObjectDoubleValue, CultureInfo.InvariantCulture));
                    break;
                case JSON_TYPE.INTEGER:
                    if (!string.IsNullOrEmpty(json_instance_object.ObjectName) && !is_array_item)
                        sb.Append(Environment.NewLine).Append("\"" + JsonUtility.DoTokenEscape(json_instance_object.ObjectName, false) + "\": ");
                    sb.Append(json_instance_object.ObjectIntegerValue);
                    break;
                case JSON_TYPE.BOOLEAN:
                    if (!string.IsNullOrEmpty(json_instance_object.ObjectName) && !is_array_item)
                        sb.Append(Environment.NewLine).Append("\"" + JsonUtility.DoTokenEscape(json_instance_object.ObjectName, false) + "\": ");
                    sb.Append(JsonUtility.GetBooleanString(json_instance_object.ObjectBooleanValue));
                    break;
                case JSON_TYPE.STRING:
                    if (!string.IsNullOrEmpty(json_instance_object.ObjectName) && !is_array_item)
                        sb.Append(Environment.NewLine).Append("\"" + JsonUtility.DoTokenEscape(json_instance_object.ObjectName, false) + "\": ");
                    sb.Append("\"" + JsonUtility.DoTokenEscape(json_instance_object.ObjectStringValue, false) + "\"");
                    break;
                case JSON_TYPE.NULL:
                    if (!string.IsNullOrEmpty(json_instance_object.ObjectName) && !is_array_item)
                        sb.Append(Environment.NewLine).Append("\"" + JsonUtility.DoTokenEscape(json_instance_object.ObjectName, false) + "\": ");
                    sb.Append("null");
                    break;
                case JSON_TYPE.ARRAY:
                    if (!string.IsNullOrEmpty(json_instance_object.ObjectName) && !is_array_item)
                        sb.Append(Environment.NewLine).Append("\"" + JsonUtility.DoTokenEscape(json_instance_object.ObjectName, false) + "\": [");
                    else
                        sb.Append(Environment.NewLine).Append("[");
                    if (json_instance_object.ObjectList != null && json_instance_object.ObjectList.Count > 0)
                    {
                        for (int i = 0; i < json_instance_object.ObjectList.Count; i++)
                        {
                            // The separator goes only between items, so an empty or null list
                            // writes just "[]".
                            if (i > 0)
                                sb.Append(", ");
                            sb.Append(GetJsonDataObjectString(json_instance_object.ObjectList[i], true));
                        }
                    }
                    sb.Append("]");
                    break;
                case JSON_TYPE.OBJECT:
                    // An unnamed object, such as the root, or an array item starts with a bare
                    // "{". A named one writes its escaped name first.
                    if (string.IsNullOrEmpty(json_instance_object.ObjectName) || is_array_item)
                        sb.Append(Environment.NewLine).Append("{");
                    else
                        sb.Append(Environment.NewLine).Append("\"" + JsonUtility.DoTokenEscape(json_instance_object.ObjectName, false) + "\":  {");

                    if (json_instance_object.ObjectList != null && json_instance_object.ObjectList.Count > 0)
                    {
                        // Members are joined with ", ", and each one starts on a new line through
                        // its own name prefix.
                        for (int i = 0; i < json_instance_object.ObjectList.Count; i++)
                        {
                            if (i > 0)
                                sb.Append(", ");
                            sb.Append(GetJsonDataObjectString(json_instance_object.ObjectList[i], false));
                        }
                    }

                    sb.Append(Environment.NewLine).Append("}");
                    
                    break;
                default:
                    // An unknown type writes nothing for this node. Any text already built for it
                    // is dropped.
                    sb = new StringBuilder();
                    break;
            }

            return sb.ToString();
        }

        /// <summary>
        /// The root is named "TopLevel". ConvertToObjects then maps that attribute tree against the
        /// saved top-level schema.
        /// </summary>
        private JsonInstanceObject DoSchemaInstanceScan(string json_schema_instance)
        {
            // create the local variables that will be used through out the routine
            JsonInstanceObject json_instance_object = null;

            // create the top of the instance tree
            AttributeObject obj_root_attribute = GetInstanceAttribute("TopLevel", json_schema_instance);

            // convert instance attributes into instance data objects
            json_instance_object = JsonUtility.ConvertToObjects(_top_level_json_schema_object, obj_root_attribute);

            return json_instance_object;
        }

        private AttributeObject GetInstanceAttribute(string top_level_name, string json_schema_instance)
        {
            // The scanner is picked once for the whole input by its escape style. The two scanners
            // match token for token and differ only in how they skip a bracket or comma that is
            // not structural.
            if (JsonUtility.IsOldEscapeUsed(json_schema_instance))
                return GetInstanceAttributeOld(top_level_name, json_schema_instance);
            else
                return GetInstanceAttributeNew(top_level_name, json_schema_instance);
        }

        // the old approach for Escapes...this doesn't recognize string values - only name/value pairs
        private AttributeObject GetInstanceAttributeOld(string top_level_name, string json_schema_instance)
        {
            // prior_token and current_token keep the last two structural characters. '\0' means no
            // token has been seen yet.
            char prior_token = '\0' ;
            char current_token = '\0' ;
            int current_pos = 0 ;
            char prior_char = '\0' ;
            string current_name = string.Empty ;

            // create the local variables that will be used through out the routine
            Stack<AttributeObject> obj_stack = new Stack<AttributeObject>();
            AttributeObject obj_attribute = null;
            AttributeObject obj_named_attribute = null;

            // create the root attribute
            for (int i = 0; i < json_schema_instance.Length; i++)
            {
                switch (json_schema_instance[i])
                {
                    case '{':
                        // The old scanner has no notion of quotes. Only a backslash directly
                        // before a bracket or comma stops it from acting as structure, so an
                        // unescaped brace inside a string value still opens or closes a level
                        // here.
                        if (prior_char == '\\')
                        { // been escaped
                            break;
                        } // been escaped

                        prior_token = current_token ;
                        current_token = '{' ;
                        if (obj_attribute != null)
                            AttributeObject.PushAttribute(obj_attribute, ref obj_stack);

                        // Only the very first '{' in the input becomes the root, and it is named
                        // top_level_name instead of a name read from the text.
                        if (prior_token == '\0')
                        { // first token
                            obj_attribute = new AttributeObject();
                            obj_attribute.Name = top_level_name;
                        } // first token
                        else
                        { // preceeding a possible object
                            // current_pos holds the index of the last structural character. The
                            // slice from current_pos + 1 up to, but not including, i is the text
                            // since that token. For "{\"a\": 1}" with '{' at 0 and '}' at 7, it
                            // has start 1 and length 6, which gives "\"a\": 1". Before a nested
                            // '{' that text is the object's name prefix.
                            obj_named_attribute = AttributeObject.GetAttributeObject(json_schema_instance, current_pos + 1, i - current_pos - 1);
                            obj_attribute = new AttributeObject();
                            if (obj_named_attribute != null)
                                obj_attribute.Name = obj_named_attribute.Name;
                        } // preceeding a possible object

                        // move to the next
                        current_pos = i;
                        break;
                    case ',':
                        if (prior_char == '\\')
                        { // been escaped
                            break;
                        } // been escaped

                        prior_token = current_token;
                        current_token = ',' ;

                        // Right after a '}' or ']', the text up to this comma holds no value,
                        // since it sits between the closer and the comma. It is therefore not read
                        // as an attribute.
                        if (prior_token != '}' && prior_token != ']')
                        { // prior token was something other than an object ending with '}'
                            obj_named_attribute = AttributeObject.GetAttributeObject(json_schema_instance, current_pos + 1, i - current_pos - 1);
                            if (obj_named_attribute != null)
                            { // add to the attribute list 
                                if (obj_attribute == null)
                                    obj_stack.Peek().AddAttribute(obj_named_attribute);
                                else
                                    obj_attribute.AddAttribute(obj_named_attribute);
                            } // add to the attribute list 
                        } // prior token was something other than an object ending with '}'
                        
                        // move to the next
                        current_pos = i;
                        break;
                    case '}':
                        if (prior_char == '\\')
                        { // been escaped
                            break;
                        } // been escaped

                        prior_token = current_token;
                        current_token = '}' ;

                        // After a '}' or ']' the text before this '}' is empty, so no
                        // attribute is read.
                        if (prior_token != '}' && prior_token != ']')
                        { // prior token wasn't an object ending with '}'
                            obj_named_attribute = AttributeObject.GetAttributeObject(json_schema_instance, current_pos + 1, i - current_pos - 1);
                            if (obj_attribute == null)
                                obj_stack.Peek().AddAttribute(obj_named_attribute);
                            else
                                obj_attribute.AddAttribute(obj_named_attribute);
                        } // prior token wasn't an object ending with '}'
                        
                        // pop/push the attribute object
                        if (obj_stack.Count > 0)
                            AttributeObject.PopAttribute(obj_attribute, ref obj_stack);
                        else
                            AttributeObject.PushAttribute(obj_attribute, ref obj_stack);
                        // With obj_attribute cleared, later values and closers in this scope are
                        // added to the attribute on top of the stack through Peek.
                        obj_attribute = null ;

                        // move to the next
                        current_pos = i;
                        break;
                    case '[':
                        if (prior_char == '\\')
                        { // been escaped
                            break;
                        } // been escaped
          
                        prior_token = current_token;
                        current_token = '[' ;
                        if (obj_attribute != null)
                            AttributeObject.PushAttribute(obj_attribute, ref obj_stack);

                        obj_attribute = new AttributeObject();
                        // The array name is cut out of the raw text before '['. For example,
                        // "\r\n\"items\": " is trimmed of newline characters, split at the first
                        // ':', and trimmed of spaces and quotes, which leaves items. An empty
                        // slice leaves the array unnamed.
                        current_name = AttributeObject.GetAttributeString(json_schema_instance, current_pos + 1, i - current_pos - 1);
                        if (!string.IsNullOrEmpty(current_name))
                        {
                            current_name = current_name.Trim(Environment.NewLine.ToCharArray());
                            current_name = current_name.Split(':')[0].Trim().Trim('"');
                            obj_attribute.Name = current_name;
                        }

                        // move to the next
                        current_pos = i;
                        break;
                    case ']':
                        if (prior_char == '\\')
                        { // been escaped
                            break;
                        } // been escaped

                        prior_token = current_token;
                        current_token = ']' ;

                        if (prior_token != ']')
                        { // prior token wasn't an object ending with ']'
                            obj_named_attribute = AttributeObject.GetAttributeObject(json_schema_instance, current_pos + 1, i - current_pos - 1);
                            if (obj_attribute == null)
                                obj_stack.Peek().AddAttribute(obj_named_attribute);
                            else
                                obj_attribute.AddAttribute(obj_named_attribute);
                        } // prior token wasn't an object ending with ']'

                        // pop/push the attribute object
                        if (obj_stack.Count > 0)
                            AttributeObject.PopAttribute(obj_attribute, ref obj_stack);
                        else
                            AttributeObject.PushAttribute(obj_attribute, ref obj_stack);
                        obj_attribute = null ;

                        // move to the next
                        current_pos = i;
                        break;
                    default:
                        break;
                } // switch

                // prior_char is updated for every character, not just tokens. So the escape test
                // only looks at the single character just before the current one.
                prior_char = json_schema_instance[i];
            } // for

            // return the first item
            if (obj_stack.Count > 0)
                return obj_stack.Pop();
            else
                return null;
        }

        // the new approach for Escapes...this handles any usage of string values
        private AttributeObject GetInstanceAttributeNew(string top_level_name, string json_schema_instance)
        {
            // in_quote is what sets this scanner apart: it records whether the scan is inside a
            // quoted string.
            char prior_token = '\0';
            char current_token = '\0';
            int current_pos = 0;
            char prior_char = '\0';
            bool in_quote = false;
            string current_name = string.Empty;

            // create the local variables that will be used through out the routine
            Stack<AttributeObject> obj_stack = new Stack<AttributeObject>();
            AttributeObject obj_attribute = null;
            AttributeObject obj_named_attribute = null;

            // create the root attribute
            for (int i = 0; i < json_schema_instance.Length; i++)
            {
                switch (json_schema_instance[i])
                {
                    case '{':
                        // While inside a quoted string, brackets and commas are treated as plain
                        // text. This is what lets string values hold JSON punctuation in this
                        // scanner.
                        if (in_quote)
                        { // in a string
                            break;
                        } // in a string

                        prior_token = current_token;
                        current_token = '{';
                        if (obj_attribute != null)
                            AttributeObject.PushAttribute(obj_attribute, ref obj_stack);

                        if (prior_token == '\0')
                        { // first token
                            obj_attribute = new AttributeObject();
                            obj_attribute.Name = top_level_name;
                        } // first token
                        else
                        { // preceeding a possible object
                            obj_named_attribute = AttributeObject.GetAttributeObject(json_schema_instance, current_pos + 1, i - current_pos - 1);
                            obj_attribute = new AttributeObject();
                            if (obj_named_attribute != null)
                                obj_attribute.Name = obj_named_attribute.Name;
                        } // preceeding a possible object

                        // move to the next
                        current_pos = i;
                        break;
                    case ',':
                        if (in_quote)
                        { // in a string
                            break;
                        } // in a string

                        prior_token = current_token;
                        current_token = ',';

                        // Right after a '}' or ']', the text up to this comma holds no value,
                        // since it sits between the closer and the comma. It is therefore not read
                        // as an attribute.
                        if (prior_token != '}' && prior_token != ']')
                        { // prior token was something other than an object ending with '}'
                            obj_named_attribute = AttributeObject.GetAttributeObject(json_schema_instance, current_pos + 1, i - current_pos - 1);
                            if (obj_named_attribute != null)
                            { // add to the attribute list 
                                if (obj_attribute == null)
                                    obj_stack.Peek().AddAttribute(obj_named_attribute);
                                else
                                    obj_attribute.AddAttribute(obj_named_attribute);
                            } // add to the attribute list 
                        } // prior token was something other than an object ending with '}'

                        // move to the next
                        current_pos = i;
                        break;
                    case '}':
                        if (in_quote)
                        { // in a string
                            break;
                        } // in a string

                        prior_token = current_token;
                        current_token = '}';

                        // After a '}' or ']' the text before this '}' is empty, so no
                        // attribute is read.
                        if (prior_token != '}' && prior_token != ']')
                        { // prior token wasn't an object ending with '}'
                            obj_named_attribute = AttributeObject.GetAttributeObject(json_schema_instance, current_pos + 1, i - current_pos - 1);
                            if (obj_attribute == null)
                                obj_stack.Peek().AddAttribute(obj_named_attribute);
                            else
                                obj_attribute.AddAttribute(obj_named_attribute);
                        } // prior token wasn't an object ending with '}'

                        // pop/push the attribute object
                        if (obj_stack.Count > 0)
                            AttributeObject.PopAttribute(obj_attribute, ref obj_stack);
                        else
                            AttributeObject.PushAttribute(obj_attribute, ref obj_stack);
                        // With obj_attribute cleared, later values and closers in this scope are
                        // added to the attribute on top of the stack through Peek.
                        obj_attribute = null;

                        // move to the next
                        current_pos = i;
                        break;
                    case '[':
                        if (in_quote)
                        { // in a string
                            break;
                        } // in a string

                        prior_token = current_token;
                        current_token = '[';
                        if (obj_attribute != null)
                            AttributeObject.PushAttribute(obj_attribute, ref obj_stack);

                        obj_attribute = new AttributeObject();
                        // The array name is cut out of the raw text before '['. For example,
                        // "\r\n\"items\": " is trimmed of newline characters, split at the first
                        // ':', and trimmed of spaces and quotes, which leaves items. An empty
                        // slice leaves the array unnamed.
                        current_name = AttributeObject.GetAttributeString(json_schema_instance, current_pos + 1, i - current_pos - 1);
                        if (!string.IsNullOrEmpty(current_name))
                        {
                            current_name = current_name.Trim(Environment.NewLine.ToCharArray());
                            current_name = current_name.Split(':')[0].Trim().Trim('"');
                            obj_attribute.Name = current_name;
                        }

                        // move to the next
                        current_pos = i;
                        break;
                    case ']':
                        if (in_quote)
                        { // in a string
                            break;
                        } // in a string

                        prior_token = current_token;
                        current_token = ']';

                        if (prior_token != ']')
                        { // prior token wasn't an object ending with ']'
                            obj_named_attribute = AttributeObject.GetAttributeObject(json_schema_instance, current_pos + 1, i - current_pos - 1);
                            if (obj_attribute == null)
                                obj_stack.Peek().AddAttribute(obj_named_attribute);
                            else
                                obj_attribute.AddAttribute(obj_named_attribute);
                        } // prior token wasn't an object ending with ']'

                        // pop/push the attribute object
                        if (obj_stack.Count > 0)
                            AttributeObject.PopAttribute(obj_attribute, ref obj_stack);
                        else
                            AttributeObject.PushAttribute(obj_attribute, ref obj_stack);
                        obj_attribute = null;

                        // move to the next
                        current_pos = i;
                        break;
                    case '"':
                        // Only an unescaped quote opens or closes a string. A quote right after a
                        // backslash leaves in_quote as it is, so a value such as "a\"}" does not
                        // end early and its brace is not taken as structure. An escaped backslash,
                        // as in "C:\\", escapes nothing, so the quote after it does end the value.
                        if (in_quote && prior_char != '\\')
                        { // at the end quote
                            in_quote = false;
                        } // at the end quote
                        else if (!in_quote && prior_char != '\\')
                        { // at the start quote
                            in_quote = true;
                        } // at the start quote
                        break;
                    default:
                        break;
                } // switch

                // prior_char is updated for every character, not just tokens, and the quote test
                // reads it before this update. The second backslash of a pair is not kept as one.
                prior_char = (json_schema_instance[i] == '\\' && prior_char == '\\') ? '\0' : json_schema_instance[i];
            } // for

            // return the first item
            if (obj_stack.Count > 0)
                return obj_stack.Pop();
            else
                return null;
        }
    }
}
