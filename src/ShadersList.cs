/*
 * Indexes the inspector-assigned shaders by name in Awake so GetShader can look them up; unknown
 * names, or calls before Awake, return null.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShadersList : MonoBehaviour 
{
    public Shader[] list;

    public Shader GetShader(string sname)
    {
        if (shaderDic.ContainsKey(sname))
            return shaderDic[sname];
        else
            return null;
    }

    Dictionary<string, Shader> shaderDic = new Dictionary<string, Shader>();
    void Awake()
    {
        if (list == null || list.Length == 0) return;

        for (int i = 0; i < list.Length; i++)
        {
            Shader shader = list[i];
            if (!shader)
                continue;

            // Null or destroyed entries were skipped above; duplicate names keep the last one.
            shaderDic[shader.name] = shader;
        }
    }
}
