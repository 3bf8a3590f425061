using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DorvaDex.Data
{
    public static class DataExtensions
    {

        public static int ToInt(this String val)
        {
            if (!String.IsNullOrEmpty(val))
            {
                return Convert.ToInt32(val);
            }
            else
            {
                return 0;
            }
        }

        public static bool ToBool(this String val)
        {
            if(!String.IsNullOrEmpty(val))
            {
                if (val == "1")
                {
                    return true;
                }
                else if (val == "0")
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(val);
                }
            }
            else
            {
                return false;
            }
        }

        private static readonly string alphaNumeric = "abcdefghijklmnopqrstuvwxyz0123456789";
        public static bool IsAlphaNumeric(this String val)
        {
            if (String.IsNullOrEmpty(val))
            {
                return false;
            }

            val = val.ToLower();
            for(int i=0; i<val.Length; i++)
            {
                if(!alphaNumeric.Contains(val.Substring(i, 1)))
                {
                    return false;
                }
            }

            return true;
        }

        public static Dictionary<string, string> WithParamVal(this String key, string val)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add(key, val);
            return dict;
        }

        public static Dictionary<string, string> WithParamVal(this String key, int val)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add(key, val.ToString());
            return dict;
        }

        public static Dictionary<string, string> AndParam(this Dictionary<string, string> dict, string key, string val)
        {
            dict.Add(key, val);
            return dict;
        }

        public static Dictionary<string, string> AndParam(this Dictionary<string, string> dict, string key, int val)
        {
            dict.Add(key, val.ToString());
            return dict;
        }

        /// <summary>
        /// Converts the inner text of an XML node to an Integer.
        /// </summary>
        public static int OwnNodeToInt(this XmlNode node, int defaultValue)
        {
            if (node == null)
            {
                return defaultValue;
            }

            return ToInt(node.InnerText);
        }

        /// <summary>
        /// Converts the inner text of an XML node to a String.
        /// </summary>
        public static string OwnNodeToString(this XmlNode node, string defaultValue)
        {
            if (node == null)
            {
                return defaultValue;
            }

            return node.InnerText;
        }

        /// <summary>
        /// Helper method to convert an XmlNodes inner text to an Integer.
        /// </summary>
        public static int NodeToInt(this XmlNode node, string selector, int defaultValue)
        {
            XmlNode n = node.OptimSelectSingleNode(selector);
            if (n == null)
            {
                return defaultValue;
            }

            return ToInt(n.InnerText);
        }

        /// <summary>
        /// Calls NodeToInt with 0 as the default value.
        /// </summary>
        public static int NodeToInt(this XmlNode node, string selector)
        {
            return NodeToInt(node, selector, 0);
        }

        /// <summary>
        /// Helper method to convert an XmlNode's inner text to a String.
        /// </summary>
        public static string NodeToString(this XmlNode node, string selector, string defaultValue)
        {
            XmlNode n = node.OptimSelectSingleNode(selector);
            if (n == null)
            {
                return defaultValue;
            }

            return n.InnerText;
        }

        /// <summary>
        /// Calls NodeToString with an empty string as the default value.
        /// </summary>
        public static string NodeToString(this XmlNode node, string selector)
        {
            return NodeToString(node, selector, string.Empty);
        }

        /// <summary>
        /// Helper method to convert an XmlNode's inner text to a Boolean.
        /// </summary>
        public static bool NodeToBool(this XmlNode node, string selector, bool defaultValue)
        {
            XmlNode n = node.OptimSelectSingleNode(selector);
            if (n == null)
            {
                return defaultValue;
            }

            return ToBool(n.InnerText);
        }

        /// <summary>
        /// Calls NodeToBool with false as the default value.
        /// </summary>
        public static bool NodeToBool(this XmlNode node, string selector)
        {
            return NodeToBool(node, selector, false);
        }

        /// <summary>
        /// Helper method to get the child nodes of a selected XmlNode.
        /// </summary>
        public static XmlNodeList NodeToChildren(this XmlNode node, string selector)
        {
            XmlNode n = node.OptimSelectSingleNode(selector);
            if (n == null)
            {
                return new EmptyNodeList();
            }

            return n.ChildNodes;
        }

        public static XmlNodeList SelectAllNodes(this XmlNode node, string selector)
        {
            XmlNodeList nodeList = node.SelectNodes(selector);
            if (nodeList == null)
            {
                return new EmptyNodeList();
            }
            return nodeList;
        }

        /// <summary>
        /// Helper method to convert an attribute of a selected XmlNode to an Integer.
        /// </summary>
        public static int AttributeToInt(this XmlNode node, string selector, string attribute, int defaultValue)
        {
            XmlNode n = node.OptimSelectSingleNode(selector);
            if (n == null)
            {
                return defaultValue;
            }

            XmlAttribute a = n.Attributes[attribute];
            if (a == null)
            {
                return defaultValue;
            }

            return ToInt(a.Value);
        }

        /// <summary>
        /// Calls AttributeToInt() with 0 as the default value.
        /// </summary>
        public static int AttributeToInt(this XmlNode node, string selector, string attribute)
        {
            return AttributeToInt(node, selector, attribute, 0);
        }

        /// <summary>
        /// Helper method to convert an attribute of a selected node to a string.
        /// </summary>
        public static string AttributeToString(this XmlNode node, string selector, string attribute, string defaultValue)
        {
            XmlNode n = node.OptimSelectSingleNode(selector);
            if (n == null)
            {
                return defaultValue;
            }

            XmlAttribute a = n.Attributes[attribute];
            if (a == null)
            {
                return defaultValue;
            }

            return a.Value;
        }

        /// <summary>
        /// Calls AttributeToString with an empty string as the default value.
        /// </summary>
        public static string AttributeToString(this XmlNode node, string selector, string attribute)
        {
            return AttributeToString(node, selector, attribute, string.Empty);
        }

        /// <summary>
        /// Helper method to convert an attribute of a selected node to a boolean.
        /// </summary>
        public static bool AttributeToBool(this XmlNode node, string selector, string attribute, bool defaultValue)
        {
            XmlNode n = node.OptimSelectSingleNode(selector);
            if (n == null)
            {
                return defaultValue;
            }

            XmlAttribute a = n.Attributes[attribute];
            if (a == null)
            {
                return defaultValue;
            }

            return ToBool(a.Value);
        }

        /// <summary>
        /// Calls AttributeToBool with false as the default value.
        /// </summary>
        public static bool AttributeToBool(this XmlNode node, string selector, string attribute)
        {
            return AttributeToBool(node, selector, attribute, false);
        }

        /// <summary>
        /// Helper method to convert an attribute of a node to an Integer
        /// </summary>
        public static int OwnAttributeToInt(this XmlNode node, string attribute, int defaultValue)
        {
            if (node == null)
            {
                return defaultValue;
            }

            XmlAttribute a = node.Attributes[attribute];
            if (a == null)
            {
                return defaultValue;
            }

            return ToInt(a.Value);
        }

        /// <summary>
        /// Calls OwnAttributeToInt with 0 as the default value.
        /// </summary>
        public static int OwnAttributeToInt(this XmlNode node, string attribute)
        {
            return OwnAttributeToInt(node, attribute, 0);
        }

        /// <summary>
        /// Helper method to convert an attribute of a node to a string
        /// </summary>
        public static string OwnAttributeToString(this XmlNode node, string attribute, string defaultValue)
        {
            if (node == null)
            {
                return defaultValue;
            }

            XmlAttribute a = node.Attributes[attribute];
            if (a == null)
            {
                return defaultValue;
            }

            return a.Value;
        }

        /// <summary>
        /// Calls OwnAttributeToString with an empty string as the default value.
        /// </summary>
        public static string OwnAttributeToString(this XmlNode node, string attribute)
        {
            return OwnAttributeToString(node, attribute, string.Empty);
        }

        /// <summary>
        /// Helper method to convert an attribute of a node to a bool
        /// </summary>
        public static bool OwnAttributeToBool(this XmlNode node, string attribute, bool defaultValue)
        {
            if (node == null)
            {
                return defaultValue;
            }

            XmlAttribute a = node.Attributes[attribute];
            if (a == null)
            {
                return defaultValue;
            }

            return ToBool(a.Value);
        }

        /// <summary>
        /// Calls OwnAttributeToBool with false as the default value.
        /// </summary>
        public static bool OwnAttributeToBool(this XmlNode node, string attribute)
        {
            return OwnAttributeToBool(node, attribute, false);
        }

        /// <summary>
        /// Fast access to lower level XML nodes. The fault tolerance and type conversion methods take too long
        /// if the keys are long strings. Only use when you're sure that the key strings
        /// are identical in case and order on client and server.
        /// </summary>
        public static XmlNode OptimSelectSingleNode(this XmlNode node, string selector)
        {
            int numChildNodes = node.ChildNodes.Count;
            for (int i = 0; i < numChildNodes; i++)
            {
                if (node.ChildNodes[i].Name.Equals(selector, StringComparison.Ordinal))
                {
                    return node.ChildNodes[i];
                }
            }
            return null;
        }

        public static List<T> CustomFindAll<T>(this List<T> list, Predicate<T> predicate)
        {
            List<T> results = new List<T>();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (predicate(list[i]))
                    {
                        results.Add(list[i]);
                    }
                }
            }

            return results;
        }

    }



}
