// Helper of the JsonUtility stand-in (no Unity counterpart): Unity's serialization rules as a Newtonsoft.Json contract resolver.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Fields only, public or [SerializeField], not static/const/readonly/[NonSerialized]; field types:
    /// primitives, string, enums (as numbers), engine structs (Vector2, Color...), [Serializable]
    /// classes and structs, and one-level arrays and List&lt;T&gt; of those. Dictionaries, interfaces,
    /// generics and UnityEngine.Object references are skipped, as is the engine state of a
    /// MonoBehaviour. Null strings, lists, arrays and class fields are written empty, like Unity.
    /// </summary>
    internal sealed class UnityContractResolver : DefaultContractResolver
    {
        private static readonly Assembly Engine = typeof(Object).Assembly;

        public UnityContractResolver()
        {
            IgnoreSerializableAttribute = true;
            IgnoreSerializableInterface = true;
        }

        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            List<Type> chain = new List<Type>();
            for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            List<MemberInfo> members = new List<MemberInfo>();
            foreach (Type t in chain)
            {
                if (t.Assembly == Engine && typeof(Object).IsAssignableFrom(t))
                {
                    continue;
                }
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType, true))
                    {
                        members.Add(f);
                    }
                }
            }
            return members;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            property.Readable = true;
            property.Writable = true;
            property.ValueProvider = new EmptyForNull(property.ValueProvider, (FieldInfo)member);
            Type type = ((FieldInfo)member).FieldType;
            Type item = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
            if (item != null && item.IsClass && !item.IsSealed)
            {
                property.ItemConverter = new AsDeclared(item);
            }
            else if (item == null && type.IsClass && !type.IsSealed)
            {
                property.Converter = new AsDeclared(type);
            }
            return property;
        }

        /// <summary>
        /// Writes a value with the fields of the field's declared type, not of its runtime type:
        /// Unity keeps no subclass data.
        /// </summary>
        private sealed class AsDeclared : JsonConverter
        {
            private readonly Type _type;

            public AsDeclared(Type type)
            {
                _type = type;
            }

            public override bool CanRead
            {
                get { return false; }
            }

            public override bool CanConvert(Type objectType)
            {
                return true;
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartObject();
                foreach (JsonProperty property in ((JsonObjectContract)serializer.ContractResolver.ResolveContract(_type)).Properties)
                {
                    writer.WritePropertyName(property.PropertyName);
                    serializer.Serialize(writer, property.ValueProvider.GetValue(value));
                }
                writer.WriteEndObject();
            }
        }

        private static bool IsSerializable(Type t, bool collectionAllowed)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string))
            {
                return true;
            }
            if (collectionAllowed && t.IsArray && t.GetArrayRank() == 1)
            {
                return IsSerializable(t.GetElementType(), false);
            }
            if (collectionAllowed && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializable(t.GetGenericArguments()[0], false);
            }
            // UnityEngine.Object fields are left out entirely, whereas JsonUtility writes such a
            // reference as an object holding its instance ID.
            if (t.IsArray || t.IsGenericType || t.IsInterface || t.IsAbstract || t.Assembly == typeof(object).Assembly
                || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t))
            {
                return false;
            }
            return t.Assembly == Engine ? t.IsValueType : t.IsDefined(typeof(SerializableAttribute), false);
        }

        private sealed class EmptyForNull : IValueProvider
        {
            private readonly IValueProvider _inner;
            private readonly FieldInfo _field;

            public EmptyForNull(IValueProvider inner, FieldInfo field)
            {
                _inner = inner;
                _field = field;
            }

            public void SetValue(object target, object value)
            {
                _inner.SetValue(target, value);
            }

            public object GetValue(object target)
            {
                object value = _inner.GetValue(target);
                Type t = _field.FieldType;
                if (value != null || t.IsValueType)
                {
                    return value;
                }
                if (t == typeof(string))
                {
                    return "";
                }
                if (t.IsArray)
                {
                    return Array.CreateInstance(t.GetElementType(), 0);
                }
                if (t.IsGenericType)
                {
                    return Activator.CreateInstance(t);
                }
                if (t == _field.DeclaringType)
                {
                    return null;
                }
                return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            }
        }
    }
}
