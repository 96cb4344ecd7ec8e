/*
 * Holds a tree of name/value entries parsed from JSON-like text and offers static helpers to
 * build, search, copy and print that tree. Text fragments are split at the first colon into an
 * entry, and a caller-owned stack assembles entries into parents through PushAttribute and
 * PopAttribute. AddAttribute is the one place that sets the parent link, which the parent-walking
 * searches depend on. Searches compare names with ordinal, case-sensitive Equals and return the
 * first match in list order.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace JsonUtilities
{
    internal class AttributeObject
    {
        public String Name { get { return _name; }  set { _name = value; } }
        public String Value { get { return _value; } set { _value = value; } }
        /// <summary>
        /// Set only by SplitAttributeObject, and true only when the trimmed raw value both starts
        /// and ends with a double quote, so single-quoted text stays false.
        /// </summary>
        public Boolean IsString { get; private set; }

        /// <summary>
        /// Returns the live child list, not a copy, so adding to it directly skips the parent link
        /// that AddAttribute sets.
        /// </summary>
        public List<AttributeObject> ObjectList { get { return _attribute_object_list; } }
        public AttributeObject ParentAttribute  { get { return _parent_attributte_object; } }

        public void AddAttribute(AttributeObject attribute_object)
        {
            if (attribute_object == null) return;
            if (_attribute_object_list == null) _attribute_object_list = new List<AttributeObject>();
            // The parent link set here is what GetObjectInParentByName climbs, so children must be
            // attached through this method.
            attribute_object._parent_attributte_object = this;
            _attribute_object_list.Add(attribute_object);
        }

        public void AddAttributes(List<AttributeObject> attribute_object_list)
        {
            if (attribute_object_list == null || attribute_object_list.Count < 1) return;
            foreach (AttributeObject attr in attribute_object_list) AddAttribute(attr);
        }

        public static String PrintObject(AttributeObject attribute_object, int parent_id = 0)
        {
            if (attribute_object == null) return string.Empty;
            StringBuilder sb = new StringBuilder();

            sb.Append("Atrribute PID:  " + parent_id + "\n");
            sb.Append("         Name:  " + attribute_object.Name + "\n");
            sb.Append("         Value:  " + attribute_object.Value + "\n");
            sb.Append("------------------------------------------------------------------ \n");

            // Each level of nesting prints a PID one higher than its parent's, so the root prints
            // 0 and its grandchildren print 2.
            parent_id++;
            foreach (AttributeObject attr in attribute_object.ObjectList)
                sb.Append(PrintObject(attr, parent_id));

            return sb.ToString();
        }

        public static String PrintObjects(List<AttributeObject> attribute_object_list, int parent_id = 0 )
        {
            if (attribute_object_list == null || attribute_object_list.Count < 1) return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (AttributeObject attr in attribute_object_list)
                sb.Append(PrintObject(attr, parent_id));
            return sb.ToString();
        }

        public static AttributeObject CopyObject(AttributeObject attribute_object)
        {
            if (attribute_object == null) return null;
            AttributeObject attr_copy = new AttributeObject();
            attr_copy.Name = attribute_object.Name;
            attr_copy.Value = attribute_object.Value;
            // The root copy keeps the original's parent but is not in that parent's list; each
            // copied child is re-parented to the new copy by AddAttribute.
            attr_copy._parent_attributte_object = attribute_object._parent_attributte_object;

            foreach (AttributeObject attr in attribute_object.ObjectList)
                attr_copy.AddAttribute(CopyObject(attr));

            return attr_copy;
        }

        public static Boolean IsAttributeExist(String name, List<AttributeObject> attribute_object_list)
        {
            foreach( AttributeObject attr in attribute_object_list)
            {
                if (attr.Name.Equals(name)) return true;
            }
            return false;
        }

        /// <summary>
        /// Trims only the newline characters of the current platform, not spaces or tabs, and
        /// Substring throws ArgumentOutOfRangeException if the range runs past the string.
        /// </summary>
        public static String GetAttributeString(String str_data, int start_index, int length)
        {
            String attribute_data = str_data.Substring(start_index, length).Trim(Environment.NewLine.ToCharArray());
            return attribute_data;
        }

        public static AttributeObject GetAttributeObject(String str_data, int start_index, int length)
        {
            return SplitAttributeObject(GetAttributeString(str_data, start_index, length));
        }

        public static AttributeObject SplitAttributeObject(String attribute_string)
        {
            if (String.IsNullOrEmpty(attribute_string)) return null;
            // Splits at the first colon only, so "a:b:c" becomes Name "a" and Value "b:c".
            String[] attribute_value_pair = attribute_string.Split(new char[] { ':' }, 2);
            if (attribute_value_pair == null || attribute_value_pair.Length < 1) return null;

            AttributeObject attr = null;
            // A fragment with no colon, such as "\"abc\"", yields an entry with an empty Name and
            // Value "abc", which GetAttributeValue("name", ...) later finds.
            if (attribute_value_pair.Length == 1)
            {
                attr = new AttributeObject();
                attr.IsString = IsEnclosed('"', attribute_value_pair[0].Trim());
                attr.Value = attribute_value_pair[0].Trim().Trim(new char[] { '"' }).Trim(new char[] { '\'' });
            }
            else
            {
                attr = new AttributeObject();
                attr.Name = attribute_value_pair[0].Trim().Trim(new char[] { '"' }).Trim(new char[] { '\'' });
                if (attribute_value_pair.Length > 1)
                {
                    // For "\"id\": \"42\"" the raw value "\"42\"" is quote-enclosed, so IsString
                    // is true and Value becomes "42" once the double and then the single quotes
                    // are trimmed.
                    attr.IsString = IsEnclosed('"', attribute_value_pair[1].Trim());
                    attr.Value = attribute_value_pair[1].Trim().Trim(new char[] { '"' }).Trim(new char[] { '\'' });
                }
            }
            return attr;
        }

        public static String GetAttributeValue(String name, List<AttributeObject> attribute_object_list)
        {
            // The key "name" is special: it returns the text of the first entry whose Name is
            // empty, meaning a bare entry with no colon, not an entry named "name".
            if (name.Equals("name"))
            {
                foreach (AttributeObject attr in attribute_object_list)
                {
                    if (String.IsNullOrEmpty(attr.Name)) return attr.Value;
                }
            }
            else
            {
                foreach (AttributeObject attr in attribute_object_list)
                {
                    if (attr.Name.Equals(name))  return attr.Value;
                }
            }
            return String.Empty;
        }

        public static List<AttributeObject> GetAttributeObjectList(String name, List<AttributeObject> attribute_object_list)
        {
            foreach (AttributeObject attr in attribute_object_list)
            {
                if (attr.Name.Equals(name)) return attr.ObjectList;
            }
            return null;
        }

        public static AttributeObject GetAttributeObject(String name, List<AttributeObject> attribute_object_list)
        {
            if (String.IsNullOrEmpty(name)) return null;
            foreach (AttributeObject attr in attribute_object_list)
            {
                if (attr.Name.Equals(name)) return attr;
            }
            return null;
        }

        /// <summary>
        /// Searches depth-first in pre-order: each child is matched by the "id" entry among its own
        /// children before its subtree is searched, so the first match in document order wins and
        /// the given root itself is never returned.
        /// </summary>
        public static AttributeObject GetAttributeObjectByID(String attribute_id, AttributeObject attribute_object)
        {
            if (String.IsNullOrEmpty(attribute_id) || attribute_object == null 
                || attribute_object.ObjectList == null || attribute_object.ObjectList.Count < 1) return null;
            String atribute_value = String.Empty;
            AttributeObject returned_attribute = null;

            foreach (AttributeObject attribute in attribute_object.ObjectList)
            {
                atribute_value = GetAttributeValue("id", attribute.ObjectList);
                if (!String.IsNullOrEmpty(atribute_value) && attribute_id.Equals(atribute_value)) return attribute;
                returned_attribute = GetAttributeObjectByID(attribute_id, attribute);
                if (returned_attribute != null) return returned_attribute;
            }

            return null;
        }

        public static AttributeObject GetObjectInParentByName(String attribute_name, AttributeObject attribute_object)
        {
            if (String.IsNullOrEmpty(attribute_name) || attribute_object == null || attribute_object.ParentAttribute == null) return null;
            if (attribute_name.Equals(attribute_object.Name)) return attribute_object;

            AttributeObject returned_attribute = null;
            // Looks at siblings first, skipping the node itself, then recurses on the parent, so
            // the nearest enclosing level that has a match wins.
            foreach (AttributeObject attribute in attribute_object.ParentAttribute.ObjectList)
            {
                if (attribute_object == attribute) continue;
                if (attribute_name.Equals(attribute.Name))
                {
                    returned_attribute = attribute;
                    break;
                }
            }

            // The recursion stops at a node whose parent is null, so entries directly under the
            // root are searched but the root itself is not.
            if (returned_attribute == null)
                returned_attribute = GetObjectInParentByName(attribute_name, attribute_object.ParentAttribute);
            return returned_attribute;
        }

        public static AttributeObject GetObjectInChildByName(String attribute_name, AttributeObject attribute_object)
        {
            // Requires the starting node to have a parent, and the search is depth-first, checking
            // each child's name before going down into that child.
            if (String.IsNullOrEmpty(attribute_name) || attribute_object == null || attribute_object.ParentAttribute == null || attribute_object.ObjectList.Count < 1) return null;

            AttributeObject returned_attribute = null;
            foreach (AttributeObject attribute in attribute_object.ObjectList)
            {
                if (attribute.Name.Equals(attribute_name)) return attribute;
                returned_attribute = GetObjectInChildByName(attribute_name, attribute);
                if (returned_attribute != null && returned_attribute.Name.Equals(attribute_name)) return returned_attribute;
            }

            return null;
        }

        /// <summary>
        /// Matches against Value rather than Name, so a bare entry parsed from "\"email\"" counts
        /// when attribute_name is "email".
        /// </summary>
        public static Boolean GetRequired(String attribute_name, List<AttributeObject> attribute_object_list)
        {
            if (attribute_object_list == null || attribute_object_list.Count < 1 || String.IsNullOrEmpty(attribute_name)) return false;
            foreach (AttributeObject attr in attribute_object_list)
            {
                if (attr.Value.Equals(attribute_name)) return true;
            }
            return false;
        }

        public static void PushAttribute(AttributeObject attribute_object, ref Stack<AttributeObject> attribute_stack)
        {
            if (attribute_object == null || attribute_stack == null) return;
            attribute_stack.Push(attribute_object);
        }

        /// <summary>
        /// With a null attribute_object and at least two entries, pops the top and attaches it to
        /// the new top, closing one level of nesting. A non-null attribute_object is attached to
        /// the current top without popping. A null attribute_object with one entry left changes
        /// nothing.
        /// </summary>
        public static void PopAttribute(AttributeObject attribute_object, ref Stack<AttributeObject> attribute_stack)
        {
            if (attribute_stack == null || attribute_stack.Count < 1) return;
            if (attribute_object == null && attribute_stack.Count > 1) attribute_object = attribute_stack.Pop();
            attribute_stack.Peek().AddAttribute(attribute_object);
        }



        private static Boolean IsEnclosed(char enclosure_xter, String string_to_check)
        { 
            // Strings shorter than two characters are never enclosed, so a lone quote character
            // counts as unquoted.
            if (String.IsNullOrEmpty(string_to_check) || string_to_check.Length <2) return false;
            if (string_to_check[0].Equals(enclosure_xter) && string_to_check[string_to_check.Length-1].Equals(enclosure_xter)) return true;
            return false;
        }

        /// <summary>
        /// Name and Value start empty rather than null, so string comparisons on entries built by
        /// SplitAttributeObject do not meet a null Name.
        /// </summary>
        private String                   _name            = String.Empty;
        private String                   _value           = String.Empty;
        /// <summary>
        /// Initialized here, so ObjectList is not null for new entries, which lets PrintObject and
        /// CopyObject iterate children without a check.
        /// </summary>
        public  List<AttributeObject>    _attribute_object_list  = new List<AttributeObject>();
        private AttributeObject          _parent_attributte_object = null;
    }
}
