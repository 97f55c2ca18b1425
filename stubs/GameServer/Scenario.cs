// Part of the stand-in for the game's servers: the scenario file that says what to answer.
// JSON: { "<request id>": [ { "id": <reply id>, "class": "<socket_struct class>", "body": { <fields> } }, ... ], ... }
// Ids are numbers or names from C2S_ActionEnumEnum / S2C_ActionEnumEnum. "class" may be left out when
// MsgProcessMgr_bw registers a parser for the reply id (its class is the body's class); "body" may be left
// out for an empty body. Fields are the class's properties by name; objects fill nested classes, arrays fill lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace GameServer
{
    public class Scenario
    {
        /// <summary>One reply: message id and serialized body.</summary>
        public class Reply
        {
            public int MsgId;
            public byte[] Body;
        }

        private readonly Dictionary<int, List<Reply>> _replies = new Dictionary<int, List<Reply>>();

        public static Scenario Load(string path)
        {
            return new Scenario(File.ReadAllText(path));
        }

        public Scenario(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                foreach (JsonProperty request in doc.RootElement.EnumerateObject())
                {
                    List<Reply> replies = new List<Reply>();
                    foreach (JsonElement reply in request.Value.EnumerateArray())
                    {
                        replies.Add(BuildReply(reply));
                    }
                    _replies[MessageId(request.Name, typeof(C2S_ActionEnumEnum))] = replies;
                }
            }
        }

        /// <summary>The replies listed for a request id (none if it is not in the scenario).</summary>
        public List<Reply> RepliesTo(int requestId)
        {
            List<Reply> replies;
            return _replies.TryGetValue(requestId, out replies) ? replies : new List<Reply>();
        }

        private static Reply BuildReply(JsonElement reply)
        {
            JsonElement id = reply.GetProperty("id");
            int msgId = id.ValueKind == JsonValueKind.Number ? id.GetInt32() : MessageId(id.GetString(), typeof(S2C_ActionEnumEnum));
            JsonElement className, body;
            Type type = reply.TryGetProperty("class", out className)
                ? typeof(MsgProcessMgr_bw).Assembly.GetType("socket_struct." + className.GetString(), true)
                : ParserClass(msgId);
            if (!reply.TryGetProperty("body", out body))
            {
                return new Reply { MsgId = msgId, Body = new byte[0] };
            }
            if (type == null)
            {
                throw new InvalidDataException("reply " + msgId + " has no parser: name its \"class\"");
            }
            object data = Fill(Activator.CreateInstance(type), body);
            MethodInfo serialize = typeof(BuildMessage_bw).GetMethod("PbSerialize").MakeGenericMethod(type);
            return new Reply { MsgId = msgId, Body = ((MemoryStream)serialize.Invoke(null, new object[] { data })).ToArray() };
        }

        private static int MessageId(string name, Type ids)
        {
            int id;
            if (int.TryParse(name, out id))
            {
                return id;
            }
            FieldInfo field = ids.GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
            {
                throw new InvalidDataException("unknown message id " + name);
            }
            return (int)field.GetValue(null);
        }

        // The class the client parses this id into: run its registered parser on an empty body.
        private static Type ParserClass(int msgId)
        {
            FieldInfo field = typeof(MsgProcessMgr_bw).GetField("_ParseMessageHandles", BindingFlags.NonPublic | BindingFlags.Instance);
            ParseMessageHanlder[] parsers = (ParseMessageHanlder[])field.GetValue(new MsgProcessMgr_bw());
            if (msgId <= 0 || msgId >= parsers.Length || parsers[msgId] == null)
            {
                return null;
            }
            return parsers[msgId](new MemoryStream()).GetType();
        }

        private static object Fill(object target, JsonElement fields)
        {
            foreach (JsonProperty field in fields.EnumerateObject())
            {
                PropertyInfo property = target.GetType().GetProperty(field.Name);
                if (property == null)
                {
                    throw new InvalidDataException(target.GetType().Name + " has no field " + field.Name);
                }
                if (field.Value.ValueKind == JsonValueKind.Array)
                {
                    IList list = (IList)property.GetValue(target);
                    Type element = property.PropertyType.GetGenericArguments()[0];
                    foreach (JsonElement item in field.Value.EnumerateArray())
                    {
                        list.Add(Value(item, element));
                    }
                }
                else
                {
                    property.SetValue(target, Value(field.Value, property.PropertyType));
                }
            }
            return target;
        }

        private static object Value(JsonElement value, Type type)
        {
            if (type == typeof(string))
            {
                return value.GetString();
            }
            if (type == typeof(bool))
            {
                return value.GetBoolean();
            }
            if (type.IsEnum)
            {
                return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt64());
            }
            if (type == typeof(float) || type == typeof(double))
            {
                return Convert.ChangeType(value.GetDouble(), type);
            }
            if (type.IsPrimitive)
            {
                return Convert.ChangeType(value.GetInt64(), type);
            }
            return Fill(Activator.CreateInstance(type), value);
        }
    }
}
