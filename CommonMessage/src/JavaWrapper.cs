/*
 * Converts message objects to and from a JSON form in which every List property is wrapped in an
 * object tagged with entityType, messageType, elementType and jsonObj. WriteJson walks the
 * object's public properties, wrapping lists through recursivelyCreateListJSON and copying other
 * non-null values. ReadJson reverses the wrapping with parseListItems before letting Json.NET
 * populate a new instance. Both directions rely on the MessageEntityType constants for tag names
 * and type codes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JavaWrapper : JsonConverter
{
    public JavaWrapper() { }

    /// <summary>
    /// Returning false keeps an instance passed in a converter list, as toJSON does, from claiming
    /// arbitrary types; classes reach this converter through their JsonConverter attribute.
    /// </summary>
    public override bool CanConvert(Type objectType)
    {
        return false;
    }

    /// <summary>
    /// Builds a string of type,name pairs, each prefixed by a comma; for a single property int
    /// classID the result is ",System.Int32,classID".
    /// </summary>
    public static string GetFields(Type modelType)
    {
        string str = String.Empty;
        PropertyInfo[] Props = modelType.GetProperties();
        foreach (PropertyInfo pi in Props)
        {
            str = str + "," + pi.PropertyType;
            str = str + "," + pi.Name;
        }
        return str;
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        JObject jObject = JObject.Load(reader);

        PropertyInfo[] props = objectType.GetProperties();
        foreach (PropertyInfo pi in props)
        {
            // Only the top JSON level is unwrapped here, and each List property's key must hold a
            // wrapper object with elementType and jsonObj.
            if (IsList(pi.PropertyType))
            {
                if (pi.Name.Equals("paramsList"))
                {
                    // paramsList is read from the key params, and only its jsonObj array is taken,
                    // without parseListItems, so list wrappers nested inside it stay as they are.
                    jObject["params"] = jObject["params"]["jsonObj"];
                }
                else jObject[pi.Name] = parseListItems((JObject)jObject[pi.Name]);
            }
        }

        // Activator.CreateInstance needs a public parameterless constructor, so each message class
        // read here must define one.
        Object ret = Activator.CreateInstance(objectType);
        // Populate matches keys by JsonProperty names and leaves members whose keys are missing at
        // the values the constructor set.
        serializer.Populate(jObject.CreateReader(), ret);

        return ret; 
    }
    private JArray parseListItems(JObject jObject)
    {

        int elementType = (int)jObject["elementType"];
        JArray curJsonArray = (JArray)jObject["jsonObj"];

        // Nested lists (code 13) hold wrapper objects of their own, so {elementType:13,
        // jsonObj:[{elementType:6, jsonObj:[1,2]}]} comes out as [[1,2]]; other codes return the
        // array unchanged.
        if (elementType == MessageEntityType.ELEMENT_TYPE_LIST)
        {
            for (int i = 0; i < curJsonArray.Count; i++)
            {
                curJsonArray[i] = parseListItems((JObject)curJsonArray[i]);
            }
        }
        return curJsonArray;
    }

    public bool IsList(Type type)
    {
        // Matches only List<T> itself, so arrays and other IList types are not unwrapped.
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            return true;
        }

        return false;
    }

    public bool IsList(object o)
    {
        if (o == null)
            return false;

        return o is System.Collections.IList &&
               o.GetType().IsGenericType &&
               o.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>));
    } 

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        JObject jObject = new JObject();

        Type objectType = value.GetType();
        PropertyInfo[] props = objectType.GetProperties();
        foreach (PropertyInfo pi in props)
        {
            if (pi.CanRead)
            {
                var propVal = pi.GetValue(value, null);
                // Tests the runtime value, so a null list is not wrapped and falls to the null
                // check below, which leaves it out.
                if (IsList(propVal))
                {
                    jObject.Add(pi.Name, recursivelyCreateListJSON(propVal, serializer));
                }
                else if (propVal != null && "receivedTimeDiff".Equals(pi.Name) == false)
                {
                    // Keys use the C# property name, not the JsonProperty name.
                    jObject.Add(pi.Name, JToken.FromObject(propVal, serializer));
                }
            }
        }
        jObject.WriteTo(writer);
    }

    private JObject recursivelyCreateListJSON(Object propVal, JsonSerializer serializer)
    {
        JArray outerJson = JArray.FromObject(propVal, serializer);
        JObject finalJsonPoint = new JObject();
        // Every wrapper starts with entityType 3 and messageType 0, and messageType is replaced
        // only when the list holds objects.
        finalJsonPoint.Add(MessageEntityType.TAG_ENTITY_TYPE, MessageEntityType.ENTITY_TYPE_LIST);

        finalJsonPoint.Add(MessageEntityType.TAG_CLASS_ID, 0);
        // An empty list has no first element to inspect, so it is tagged as an object list with an
        // empty jsonObj.
        if (outerJson == null || outerJson.Count == 0)
        {
            finalJsonPoint.Add(MessageEntityType.TAG_ELEMENT_TYPE, MessageEntityType.ELEMENT_TYPE_OBJECT);
            finalJsonPoint.Add(MessageEntityType.INNER_TAG_JSON_OBJ, new JArray());
        }
        else
        {
            var firstElement = outerJson[0];
            // The element type is judged from the first element alone, and a value of any CLR type
            // not listed below adds no elementType key.
            if (firstElement is JValue)
            {
                Object retVal = ((JValue)outerJson[0]).Value;
                if (retVal is String)
                {
                    finalJsonPoint.Add(MessageEntityType.TAG_ELEMENT_TYPE, MessageEntityType.ELEMENT_TYPE_STRING);
                }
                else if (retVal is Int32)
                {
                    finalJsonPoint.Add(MessageEntityType.TAG_ELEMENT_TYPE, MessageEntityType.ELEMENT_TYPE_INTEGER);

                }
                else if (retVal is Int64)
                {
                    finalJsonPoint.Add(MessageEntityType.TAG_ELEMENT_TYPE, MessageEntityType.ELEMENT_TYPE_LONG);
                }
                else if (retVal is float)
                {
                    finalJsonPoint.Add(MessageEntityType.TAG_ELEMENT_TYPE, MessageEntityType.ELEMENT_TYPE_FLOAT);
                }
                else if (retVal is Double)
                {
                    finalJsonPoint.Add(MessageEntityType.TAG_ELEMENT_TYPE, MessageEntityType.ELEMENT_TYPE_DOUBLE);
                }
                else if (retVal is Boolean)
                {
                    finalJsonPoint.Add(MessageEntityType.TAG_ELEMENT_TYPE, MessageEntityType.ELEMENT_TYPE_BOOLEAN);
                }
            }
            else if (firstElement is JObject)
            {
                var objectJSONObject = (JObject)firstElement;
                // Copies the first object's classID into messageType, so a list of messages names
                // its class once at the wrapper level.
                finalJsonPoint[MessageEntityType.TAG_CLASS_ID] = objectJSONObject[MessageEntityType.INNER_TAG_CLASS_ID];
                finalJsonPoint.Add(MessageEntityType.TAG_ELEMENT_TYPE, MessageEntityType.ELEMENT_TYPE_OBJECT);
            }
            else if (firstElement is JArray)
            {
                finalJsonPoint.Add(MessageEntityType.TAG_ELEMENT_TYPE, MessageEntityType.ELEMENT_TYPE_LIST);
                // Each inner array is wrapped recursively, giving the nested structure that
                // parseListItems unwinds on read.
                for (var i = 0; i < outerJson.Count; i++)
                {
                    outerJson[i] = recursivelyCreateListJSON(outerJson[i], serializer);
                }
            }
            finalJsonPoint.Add(MessageEntityType.INNER_TAG_JSON_OBJ, outerJson);
        }
        return finalJsonPoint;
    }
}
