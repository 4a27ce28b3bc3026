/*
 * Recycles BattleObject instances by type. PoolUtil keeps one Pool per type full name, and NewObj
 * creates a pool and fills it with idle instances. Spwan readies an object and tracks it by guid,
 * while UnSpwan clears it and returns it to the idle list. Spwan only returns an object for types
 * first registered through NewObj.
 */
using System;
using System.Collections.Generic;

namespace Battle.Engine{
	
	public  class Pool{
		/// <summary>
		/// Runtime type of the prefab; every instance the pool creates is built from it with its
		/// parameterless constructor.
		/// </summary>
		private  Type t;
		public BattleObject prefab;
		public Dictionary<long,BattleObject> activedObjs;
		public List<BattleObject> unacticedObjs;
		public Pool(BattleObject obj){
			this.prefab = obj;
			t = obj.GetType();
			activedObjs = new Dictionary<long, BattleObject>();
			unacticedObjs = new List<BattleObject>();
		}
		
		public void New(int count){
		    for(int i=0;i<count;i++){
				BattleObject obj  = Activator.CreateInstance(t) as BattleObject;
				unacticedObjs.Add(obj);
			}
		}
		
		public BattleObject SpwanObj(){
			if(unacticedObjs.Count>0){
				// Takes the last idle object, so removal happens at the list end.
				BattleObject obj =unacticedObjs [unacticedObjs.Count - 1];
				obj.ReadyBattleObj();
				activedObjs.Add(obj.guid,obj);
				unacticedObjs.RemoveAt(unacticedObjs.Count - 1);
				return obj;
			
			}else{
				// When no idle object remains, the pool grows by one instead of failing.
				BattleObject obj =  Activator.CreateInstance(t) as BattleObject;
				obj.ReadyBattleObj();
				activedObjs.Add(obj.guid,obj);
				return obj;
			}
			
			
		}
			
		public void UnSpwanObj(BattleObject obj){
			unacticedObjs.Add(obj);
			activedObjs.Remove(obj.guid);
			obj.ClearBattleObj();
		}
		
		
		public void Clear(){
			activedObjs.Clear();
			unacticedObjs.Clear();
		}
		
		public void Log (){
			
		}
	}
	
	public class PoolUtil{
		public Dictionary<string, Pool> pools = new Dictionary<string, Pool>();
		
		
		public PoolUtil(){}
		
		public void NewObj<T>(int count) where T:BattleObject, new()
		{
			Type type = typeof(T);
			if(!pools.ContainsKey(type.FullName))
			{
				T obj = new T();
				Pool pool = new Pool(obj);
				pools[type.FullName] = pool;
			}
			
			pools[type.FullName].New(count);
		}
					
		public  T Spwan<T>() where T : BattleObject
		{
			Type type = typeof(T);	
			// Returns null for a type never registered through NewObj.
			if(pools.ContainsKey(type.FullName)){
				return pools[type.FullName].SpwanObj() as T;
			}
			
			return null;
		}
		public void UnSpwan<T>(ref T obj) where T : BattleObject{
			if(obj==null)
				return;
			// Keyed by the object's runtime type; if no pool has that name, the object is left
			// alone and the caller's reference is kept.
			Type type = obj.GetType();	
			if(pools.ContainsKey(type.FullName)){
				pools[type.FullName].UnSpwanObj(obj);
				obj = null;
			}
		}
		
		public void Log(){
			
		}
		
		public void UnSpwanAll(){
			foreach(Pool pool in pools.Values){
				pool.Clear();
			}
		}
	}
}
