/*
 * Holds small types shaped for XML serialization: a tuple replacement with settable properties
 * that converts implicitly to and from Tuple, and a deduplicated string list that writes itself to
 * an XML file. string_collection creates the target directory first and reports the outcome
 * through a message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xml_Functions;

namespace BOM_List_Generator
{
    /// <summary>
    /// Has a parameterless constructor and public settable properties, which XML serialization
    /// needs when reading an object back.
    /// </summary>
    public class Serializable_Tuple<T1, T2>
    {
        // T1 and T2 must be serializable, but Tuple<T1, T2> isn't

        public T1 Item1 { get; set; }
        public T2 Item2 { get; set; }

        /// <summary>
        /// Copies both items, so Tuple.Create(1, "a") becomes an instance with Item1 = 1 and Item2
        /// = "a".
        /// </summary>
        public static implicit operator Serializable_Tuple<T1, T2>(Tuple<T1, T2> t) // to be able to assign a Tuple<T1, T2> to a Serializable_Tuple<T1, T2>
        {
            Serializable_Tuple<T1, T2> st = new Serializable_Tuple<T1, T2>();
            st.Item1 = t.Item1;
            st.Item2 = t.Item2;

            return st;
        }

        /// <summary>
        /// Converting back builds a new Tuple from the current property values.
        /// </summary>
        public static implicit operator Tuple<T1, T2>(Serializable_Tuple<T1, T2> t) // to be able to assign a Serializable_Tuple<T1, T2> to a Tuple<T1, T2>
        {
            return Tuple.Create(t.Item1, t.Item2);
        }

    }

    public class string_collection
    {
        /// <summary>
        /// A public field, so the XML serializer writes it.
        /// </summary>
        public List<string> strings = new List<string>();

        public string_collection() { }

        /// <summary>
        /// Keeps the first occurrence of each string in its original order, comparing
        /// case-sensitively, so { "a", "b", "a", "A" } becomes { "a", "b", "A" }.
        /// </summary>
        public string_collection(string[] s)
        {
            foreach (string item in s)
            {
                if (!strings.Contains(item))
                {
                    strings.Add(item);
                }
            }
        }

        /// <summary>
        /// Works in two stages, each with its own failure message: make sure the target folder
        /// exists, then serialize this object to the file. msg is set on every path, and the return
        /// value tells the caller whether the file was written.
        /// </summary>
        public bool serialize_to_xml(FileInfo f, out string msg)
        {
            try
            {
                if (!f.Directory.Exists)
                    f.Directory.Create();
            }
            catch
            {
                msg = "setting directory cannot be created";
                return false;
            }

            try
            {
                Xml_Handler.SerializeToFile(this, f);
                msg = "Settings Saved Successfully.";
                return true;
            }
            catch (Exception ex)
            {
                msg = "Error : " + ex.Message;
                return false;
            }
        }
    }


}
