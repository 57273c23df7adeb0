/*
 * Loads a Resources text asset by name and returns its text split at each '\n'. Any '\r' stays in
 * the entries, and text ending in a newline yields a final empty string.
 */
using System.Collections.Generic;
using UnityEngine;

public class FileReader{
    public FileReader(){

    }

    public List<string> Load(string fileName){

        TextAsset textAsset    = (TextAsset) Resources.Load(fileName, typeof (TextAsset));

        string temp = textAsset.text;

        return new List<string> (temp.Split ('\n'));
    }
}
