/*
 * Stores values of four types under string keys in one dictionary. Each key holds an item in which
 * only one typed field is set. Setters replace any earlier item for the key. Getters return a type
 * default when the key is absent.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using Vlc.DotNet.Wpf;

using System.Windows.Controls;
using Newtonsoft.Json;


namespace WpfWinRTSPlayer
{
    // ----------------------------------------------------------------------------------
    /// <summary>
    /// Bundle
    /// </summary>
    // ----------------------------------------------------------------------------------
    public class Bundle
    {
        /// <summary>
        /// Only the field matching the constructor's argument type is set; the rest keep their
        /// defaults, e.g. new item(5) has stringValue null, boolValue false and dateTimeValue
        /// DateTime.MinValue.
        /// </summary>
        public class item
        {
            public string stringValue { get; set; }
            public int intValue { get; set; }
            public bool boolValue { get; set; }
            public DateTime dateTimeValue { get; set; }

            public item(string val) {
                stringValue = val;
            }
            public item(int val) {
                intValue = val;
            }
            public item(bool val) {
                boolValue = val;
            }
            public item(DateTime val) {
                dateTimeValue = val;
            }
        }

        /// <summary>
        /// Uses the default string comparer, so keys are case-sensitive, and a null key makes the
        /// dictionary throw ArgumentNullException.
        /// </summary>
        Dictionary<string, item> m_mapItem = new Dictionary<string, item>();

        public Bundle() {
        }
        
        public bool ContainsKey(string key) {
            return m_mapItem.ContainsKey(key);
        }

        public void SetString(string key, string value) {
            if (m_mapItem.ContainsKey(key)) {
                // The whole item is replaced rather than one field, so a key holds one typed value
                // at a time: after SetString("k","x") then SetInteger("k",3), GetString("k")
                // returns null.
                m_mapItem[key] = new item(value); 
            } else {
                m_mapItem.Add(key, new item(value));
            }
        }
        /// <summary>
        /// Returns null both when the key is missing and when the key was last written by a setter
        /// of another type.
        /// </summary>
        public string GetString(string key) {
            string rt = null;
            if (m_mapItem.ContainsKey(key)) {
                rt = m_mapItem[key].stringValue;
            }
            return rt;
        }

        public void SetInteger(string key, int value) {
            if (m_mapItem.ContainsKey(key)) {
                m_mapItem[key] = new item(value);
            } else {
                m_mapItem.Add(key, new item(value));
            }
        }
        public int GetInteger(string key) {
            // 0 is returned for a missing key, which cannot be told apart from a stored 0;
            // ContainsKey distinguishes them.
            int rt = 0;
            if (m_mapItem.ContainsKey(key)) {
                rt = m_mapItem[key].intValue;
            }
            return rt;
        }

        public void SetBoolean(string key, bool value) {
            if (m_mapItem.ContainsKey(key)) {
                m_mapItem[key] = new item(value);
            } else {
                m_mapItem.Add(key, new item(value));
            }
        }
        public bool GetBoolean(string key) {
            // As with the other getters, false means either a stored false, a missing key, or a
            // key last set with another type.
            bool rt = false;
            if (m_mapItem.ContainsKey(key)) {
                rt = m_mapItem[key].boolValue;
            }
            return rt;
        }

        public void SetDateTime(string key, DateTime value) {
            if (m_mapItem.ContainsKey(key)) {
                m_mapItem[key] = new item(value);
            } else {
                m_mapItem.Add(key, new item(value));
            }
        }
        public DateTime GetDateTime(string key) {
            // DateTime.MinValue stands for a missing key, and is also what a key stored through
            // another setter yields.
            DateTime rt = DateTime.MinValue;
            if (m_mapItem.ContainsKey(key)) {
                rt = m_mapItem[key].dateTimeValue;
            }
            return rt;
        }
    }

}
