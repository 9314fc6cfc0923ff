/*
 * Saves every public field of GameState.instance to save.dat in Application.persistentDataPath and
 * reads them back. Dictionary entries are matched by id, so only the ids the scene has registered
 * are loaded. With no save file, loading changes nothing.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class SaveLoad
{
    static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    static string SavePath
    {
        get { return Application.persistentDataPath + "/save.dat"; }
    }

    public static void saveGameState()
    {
        JsonObject save = new JsonObject();
        foreach (FieldInfo field in typeof(GameState).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            save[field.Name] = JsonSerializer.SerializeToNode(field.GetValue(GameState.instance), field.FieldType, options);
        }
        File.WriteAllText(SavePath, save.ToJsonString());
    }

    public static void loadGameState()
    {
        if (!File.Exists(SavePath))
        {
            return;
        }
        JsonObject save = JsonNode.Parse(File.ReadAllText(SavePath)).AsObject();
        foreach (FieldInfo field in typeof(GameState).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (!save.ContainsKey(field.Name))
            {
                continue;
            }
            object loaded = save[field.Name].Deserialize(field.FieldType, options);
            IDictionary current = field.GetValue(GameState.instance) as IDictionary;
            if (current != null && loaded != null)
            {
                foreach (DictionaryEntry entry in (IDictionary)loaded)
                {
                    if (current.Contains(entry.Key))
                    {
                        current[entry.Key] = entry.Value;
                    }
                }
            }
            else
            {
                field.SetValue(GameState.instance, loaded);
            }
        }
    }
}
