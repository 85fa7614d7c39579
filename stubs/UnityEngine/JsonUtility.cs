// Stand-in for the Unity engine (UnityEngine.JsonUtility): Unity's serialized fields, with System.Text.Json.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine {
    public static class JsonUtility {
        public static string ToJson(object obj) {
            if (obj == null)
                return "";
            using MemoryStream ms = new MemoryStream();
            using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping })) {
                WriteObject(w, obj);
            }
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type) {
            if (string.IsNullOrEmpty(json))
                return null;
            object obj = Serialization.New(type);
            FromJsonOverwrite(json, obj);
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite) {
            using JsonDocument doc = JsonDocument.Parse(json);
            ReadObject(doc.RootElement, objectToOverwrite);
        }

        static void WriteObject(Utf8JsonWriter w, object obj) {
            w.WriteStartObject();
            foreach (FieldInfo f in Serialization.Fields(obj.GetType())) {
                w.WritePropertyName(f.Name);
                WriteValue(w, f.GetValue(obj), f.FieldType);
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object v, Type t) {
            if (typeof(Object).IsAssignableFrom(t)) {
                w.WriteStartObject();
                w.WriteNumber("instanceID", v is Object o && o ? o.GetInstanceID() : 0);
                w.WriteEndObject();
            } else if (t == typeof(string)) {
                w.WriteStringValue((string)v ?? "");
            } else if (t == typeof(bool)) {
                w.WriteBooleanValue((bool)v);
            } else if (t.IsEnum) {
                w.WriteNumberValue(Convert.ToInt64(v));
            } else if (t == typeof(float)) {
                w.WriteRawValue(((float)v).ToString("R", CultureInfo.InvariantCulture));
            } else if (t == typeof(double)) {
                w.WriteRawValue(((double)v).ToString("R", CultureInfo.InvariantCulture));
            } else if (t.IsPrimitive) {
                w.WriteRawValue(Convert.ToString(v, CultureInfo.InvariantCulture));
            } else if (t.IsArray || Serialization.IsList(t)) {
                Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                w.WriteStartArray();
                if (v != null)
                    foreach (object x in (IList)v)
                        WriteValue(w, x, e);
                w.WriteEndArray();
            } else {
                WriteObject(w, v ?? Serialization.New(t));
            }
        }

        static void ReadObject(JsonElement e, object obj) {
            foreach (FieldInfo f in Serialization.Fields(obj.GetType()))
                if (e.TryGetProperty(f.Name, out JsonElement v) && !typeof(Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(obj, ReadValue(v, f.FieldType, f.GetValue(obj)));
        }

        static object ReadValue(JsonElement e, Type t, object current) {
            if (t == typeof(string))
                return e.ValueKind == JsonValueKind.String ? e.GetString() : e.ToString();
            if (t == typeof(bool))
                return e.ValueKind == JsonValueKind.True;
            if (t.IsEnum)
                return Enum.ToObject(t, e.GetInt64());
            if (t.IsPrimitive)
                return Convert.ChangeType(e.GetDouble(), t, CultureInfo.InvariantCulture);
            if (t.IsArray || Serialization.IsList(t)) {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(et));
                foreach (JsonElement x in e.EnumerateArray())
                    list.Add(ReadValue(x, et, null));
                if (!t.IsArray)
                    return list;
                Array a = Array.CreateInstance(et, list.Count);
                list.CopyTo(a, 0);
                return a;
            }
            if (typeof(Object).IsAssignableFrom(t))
                return null;
            object obj = current ?? Serialization.New(t);
            ReadObject(e, obj);
            return obj;
        }
    }
}
