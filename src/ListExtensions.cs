using System.Collections.Generic;
using UnityEngine;

public static class ListExtensions
{
  // Fisher-Yates, in place, with Unity's random numbers so a seed repeats a level.
  public static void Shuffle<T>(this List<T> list)
  {
    for (int i = list.Count - 1; i > 0; --i)
    {
      int j = Random.Range(0, i + 1);
      T item = list[i];
      list[i] = list[j];
      list[j] = item;
    }
  }
}
