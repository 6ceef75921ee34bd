/*
 * Keeps reusable objects in per-key stacks, with an optional size limit per key. Because the
 * fields are static, each element type T has one shared set of pools. Init sets a key's limit and
 * empties it, Add pushes objects, Get pops the most recent one, and GC trims each stack back to
 * its limit, disposing the extras.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace IceEngine.Utils
{
    /// <summary>
    ///  *** object pool of Key-List<T> ***
    /// </summary>
    public sealed class SafeObjPool<T> where T : class
    {
        private SafeObjPool() { }

        //键，值列表
        private static readonly Dictionary<int, List<T>> _POOL = new Dictionary<int, List<T>>();
        //缓存池内最大数量
        private static readonly Dictionary<int, int> _SIZE = new Dictionary<int, int>();

        public static T Get(int key)
        {
            T t = null;
            List<T> _list = null;
            _POOL.TryGetValue(key, out _list);
            if (_list != null)
            {
                // Pops from the end, so the last added object comes back first and removal needs
                // no shifting; a missing or empty key yields null.
                int index = _list.Count - 1;
                if (index >= 0)
                {
                    t = _list[index];
                    _list.RemoveAt(index);
                }
            }
            return t;
        }

        public static List<T> GetPool(int key)
        {
            List<T> _list = null;
            _POOL.TryGetValue(key, out _list);
            return _list;
        }

        public static void Add(int key, T obj)
        {
            if (!_POOL.ContainsKey(key))
                _POOL.Add(key, new List<T>());
            List<T> list = _POOL[key];
            if (list == null)
                _POOL.Add(key, new List<T>());
            // Contains scans the whole list, so adding is linear in pool size, and an object
            // already pooled is not added twice.
            if (!list.Contains(obj))
                list.Add(obj);
        }

        public static bool Init(int key, int size, bool disposeFlag = false)
        {
            // Clearing first means re-initializing a key drops its cached objects; they are
            // disposed only when disposeFlag is true.
            Clear(key, disposeFlag);
            if (_SIZE.ContainsKey(key))
                _SIZE[key] = size;
            else
                _SIZE.Add(key, size);
            if (!_POOL.ContainsKey(key))
                _POOL.Add(key, new List<T>());

            return true;
        }

        /// 释放对象池中的缓存对象,只在GetSize范围内清除
        public static void GC(int key)
        {
            List<T> pool = null;
            _POOL.TryGetValue(key,out pool);
            if (pool != null)
            {
                // A key with no size set reads 0 here, so GC removes every object. With 35 pooled
                // and size 30, ctDel is 5 and the last five are disposed; at or below size, ctDel
                // ≤ 0 and nothing happens.
                int size = GetSize(key);

                int ctDel = pool.Count - size;
                int index = 0;
                while (ctDel-- > 0)
                {
                    index = pool.Count - 1;
                    _dispose(pool[index]);
                    pool.RemoveAt(index);
                }
            }
        }

        public static void GC()
        {
            // Iterating Keys works here because GC(key) only changes the lists, never the
            // dictionary.
            foreach(int key in _POOL.Keys)
                GC(key);
        }

        /// <summary>清空池里对象</summary>
        public static void Clear(int key, bool disposeFlag = false)
        {
            List<T> pool = null;
            _POOL.TryGetValue(key, out pool);
            if (pool != null)
            {
                if (disposeFlag)
                {
                    foreach (object inst in pool)
                        _dispose(inst);
                }
                pool.Clear();
            }
        }

        /// <summary>清空所有池里对象</summary>
        public static void Clear(bool disposeFlag = false)
        {
            if (disposeFlag)
            {
                foreach (List<T> pool in _POOL.Values)
                {
                    foreach (object inst in pool)
                        _dispose(inst);
                    pool.Clear();
                }
            }
            // Removes every key, yet _SIZE keeps its limits; without disposeFlag the objects are
            // only dropped, not disposed.
            _POOL.Clear();
        }

        /// 获得缓存池的大小设置(上限)
        public static int GetSize(int key)
        {
            int size = 0;
            _SIZE.TryGetValue(key, out size);

            return size;
        }

        /// 获得缓存池中实际缓存量
        public static int GetRealSize(int key)
        {
            List<T> pool = GetPool(key);
            if (pool == null)
                return 0;
            return pool.Count;
        }

        private static void _dispose(object obj)
        {
            if (obj != null)
            {
                // IDisposable is tried first and a GameObject gets Destroy; any other object is
                // simply let go.
                if (obj is IDisposable)
                    ((IDisposable)obj).Dispose();
                else if (obj is GameObject)
                    GameObject.Destroy((GameObject)obj);
            }
        }

        public static string ToString()
        {
            StringBuilder strBuf = new StringBuilder();
            strBuf.AppendLine("=============================\nObjPool : {");
            foreach (int key in _POOL.Keys)
            {
                List<T> pool = _POOL[key];
                strBuf.AppendLine(key + " : " + pool.Count);
            }
            strBuf.AppendLine("}");
            return strBuf.ToString();
        }
    }
}
