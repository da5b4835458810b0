/*
 * Keeps a process-wide map from a type to one registered instance, so shared services can be
 * fetched by type. Bind stores an instance under its compile-time type T and Unbind removes that
 * entry. Resolve returns the stored instance, or logs a warning and returns null when nothing is
 * bound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Injector {
	private static Dictionary<Type, object> _singletons =
		new Dictionary<Type, object>();

	public static void Bind<T>(T instance) where T : class {
		Type type = typeof(T);
		if (_singletons.ContainsKey(type)) {
			Debug.LogWarning("Injector: singleton type " + typeof(T)
				+ " is already instantiated.");
		}
        _singletons.Add(type, instance);
	}

	public static void Unbind<T>(T instance) where T : class {
		Type type = typeof(T);
		if (_singletons.ContainsKey(type)) {
			_singletons.Remove(type);
		} else {
			Debug.LogWarning("Injector: unable to unbind type " + typeof(T)
				+ ".");
		}
	}

	public static object Resolve(Type type) {
		object singleton;
		if (_singletons.TryGetValue(type, out singleton)) {
			return singleton;
		} else {
			Debug.LogWarning("Injector: unable to resolve type " + type
				+ ".");
			return null;
		}
    }

    public static T Resolve<T>() where T : class {
		object singleton;
		if (_singletons.TryGetValue(typeof(T), out singleton)) {
			return singleton as T;
		} else {
			Debug.LogWarning("Injector: unable to resolve type " + typeof(T)
				+ ".");
			return null;
		}
	}
}
