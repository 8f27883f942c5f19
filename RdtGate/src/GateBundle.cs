/*
 * GateBundle extends a package with a product name, a queue of pending action strings, and the
 * connection that owns it. Setting ActionOwner registers the bundle in that connection's
 * KnownPackages under Namespace and Name and marks it online. dropActionOwner hands ownership to
 * another connected action handler of the same product that knows the package, or else clears the
 * queue and takes the bundle offline. ScheduleAction queues actions and lists the bundle in
 * RdtGateService.ActionBundles, and sendAction forwards one action through the owner. Shared state
 * is changed under RdtGateService.ActionLock.
 */
using System;
using System.Collections.Generic;

namespace RdtGate
{
	public class GateAction
	{
		public long TimeStamp;
		public string ActionString;
		
		public GateAction(string ActionString)
		{
			// UTC ticks are 100-nanosecond units, so actions can be ordered by when they were
			// created.
			TimeStamp = DateTime.UtcNow.Ticks;
			this.ActionString = ActionString;
		}
	}
	
	
	public class GateBundle : GatePackage
	{

		public string Product;
		public List<GateAction> ActionLog;
		private GateConnection _actionOwner;
		public GateConnection ActionOwner {
			get {
				return _actionOwner;
			}
			set {
				// Null is rejected here; dropActionOwner clears the owner by writing _actionOwner
				// directly.
				if (value == null) {
					throw new RdtException("ActionOwner mustn't be set to null manually. Use dropActionOwner() instead.");
				}
				lock(RdtGateService.ActionLock ) {
					// The bundle is only added when absent, so assigning the same owner again does
					// not throw on a duplicate key.
					if (!value.KnownPackages.ContainsKey(Namespace)) {
						value.KnownPackages.Add(Namespace,new Dictionary<string, GatePackage>());
						value.KnownPackages[Namespace].Add(Name, this);
					} else {
						if (!value.KnownPackages[Namespace].ContainsKey(Name)) {
							value.KnownPackages[Namespace].Add(Name, this);
						}
					}
				}
				_actionOwner = value;
				base.isOnline = true;
			}
		}
		internal DateTime lastAccessTime = DateTime.Now;
		
		public GateBundle():base()
		{}
		
		public GateBundle(GatePackage aPackage, string Product):this()
		{
			Data = aPackage.Data;
			MD5 = aPackage.MD5;
			Name = aPackage.Name;
			Namespace = aPackage.Namespace;
			this.Product = Product;
			isLocal = aPackage.isLocal;
			isOnline = aPackage.isOnline;
			Version = aPackage.Version;
			TimeStamp = aPackage.TimeStamp;
		}
		
		public void dropActionOwner()
		{
			lock (RdtGateService.ActionLock) {
				foreach (GateConnection gc in RdtGateService.GateConnections) {
					if (gc.isConnected && gc.isActionHandler && gc != ActionOwner && gc.Product==Product && gc.KnownPackages.ContainsKey(Namespace) && gc.KnownPackages[Namespace].ContainsKey(Name)) {
						// The old owner's entry is removed before the handover, so only the new
						// owner lists this bundle.
						if (ActionOwner != null && ActionOwner.KnownPackages.ContainsKey(Namespace) && ActionOwner.KnownPackages[Namespace].ContainsKey(Name)) {
							ActionOwner.KnownPackages[Namespace].Remove(Name);
						}
						ActionOwner = gc;
						return;
						
					}
				}
				if (ActionLog != null) {
					// Queued actions that will now never be sent are subtracted, keeping
					// NewActionCount in step with the queue sizes.
					RdtGateService.NewActionCount -= ActionLog.Count;
					ActionLog = null;
				}
				if (ActionOwner != null) {
					if (ActionOwner.KnownPackages.ContainsKey(Namespace) && ActionOwner.KnownPackages[Namespace].ContainsKey(Name)) {
						ActionOwner.KnownPackages[Namespace].Remove(Name);
					}
					_actionOwner =null;
					isOnline = false;
				}

			}
		}
		
		public void ScheduleAction(string ActionString)
		{
			lock (RdtGateService.ActionLock) {
				// The queue is created on first use because dropActionOwner sets it back to null.
				if(ActionLog==null) {
					ActionLog = new List<GateAction>();
				}
				ActionLog.Add(new GateAction(ActionString));
				RdtGateService.NewActionCount++;
				RdtGateService.ActionsPerSecondCounter++;
				if (!RdtGateService.ActionBundles.Contains(this))
					RdtGateService.ActionBundles.Add(this);
			}
		}
		
		public void sendAction(GateAction action)
		{
			lock (RdtGateService.ActionLock) {
				ActionOwner.sendAction(action.ActionString, this, null);
				ActionLog.Remove(action);
			}

		}
		
		internal bool deleted;
		
		public GatePackage ToGatePackage(GateConnection con)
		{
			GatePackage e = new GatePackage();
			e.Data = Data;
			e.MD5 = MD5;
			e.Name = Name;
			e.Namespace = Namespace;
			e.Version = Version;
			try {
				lock(RdtGateService.KnownBundles) {
					RdtGateService.uSetBundleIsLocal(this, con);
					e.isLocal = isLocal;
					e.isOnline = isOnline;
				}
			} catch (Exception) {
				e.isLocal= false;
				e.isOnline = false;
			}
			e.TimeStamp = TimeStamp;
			return e;
		}
	}

}
