/*
 * Reads a grid id and its integer gridType from the first two columns.
 */
using UnityEngine;

[Config("id")]
public class GridConfig : IConfig {
    public int id { get; private set; }
    public int gridType;
    public void Init(string[] datas) {
        id = int.Parse(datas[0]);
        gridType = int.Parse(datas[1]);
    }
}
