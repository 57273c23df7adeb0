/*
 * Parses a string of semicolon-separated groups of comma-separated integers into nested lists.
 */
using System.Collections.Generic;
using System;

public class Wave
{
    List<List<int>> spawns;

    public Wave(string spawns)
    {
        addSpawns(spawns);
    }

    /// <summary>
    /// Replaces the stored lists rather than appending, so "1,2;3" gives [[1,2],[3]]; a non-numeric
    /// entry throws before the field changes.
    /// </summary>
    public void addSpawns(string spawns){
		List<List<int>> l = new List<List<int>>();
        string[] waves = spawns.Split(';');
		
		//converts each string into an array of ints
		foreach (string w in waves){
			int [] ia = Array.ConvertAll(w.Split(','), s => int.Parse(s));
			l.Add(new List<int>(ia));
		}
		this.spawns = l;
	}

    public List<List<int>> GetSpawns()
    {
        return spawns;
    }
}
