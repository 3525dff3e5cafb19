/*
 * Implementers fill themselves from an array of string fields passed to Init.
 */
using UnityEngine;

public interface IConfig {
	void Init(string[] datas);
}
