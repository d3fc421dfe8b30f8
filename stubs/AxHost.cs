// Stand-in for System.Windows.Forms.AxHost, the ActiveX host. Mono never creates ActiveX
// controls, so this host does what CoCreateInstance would: it makes the managed stand-in class
// whose Guid is the control's CLSID, then attaches its interfaces and its event sink. A stand-in
// that is a Control is shown docked inside the host.
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class AxHost : Control, ISupportInitialize
{
    private readonly object ocx;

    protected AxHost(string clsid)
    {
        Guid guid = new Guid(clsid);
        Type type = AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(a => { try { return a.GetTypes(); } catch (Exception) { return new Type[0]; } })
            .FirstOrDefault(t => t.IsClass && !t.IsAbstract && t.IsDefined(typeof(GuidAttribute), false) && t.GUID == guid);
        if (type == null)
            return;
        ocx = Activator.CreateInstance(type);
        Control view = ocx as Control;
        if (view != null)
        {
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }
        AttachInterfaces();
        CreateSink();
    }

    public System.Windows.Forms.AxHost.State OcxState { get; set; }

    public object GetOcx()
    {
        return ocx;
    }

    protected virtual void AttachInterfaces() { }

    protected virtual void CreateSink() { }

    protected virtual void DetachSink() { }

    protected override void Dispose(bool disposing)
    {
        if (disposing && ocx != null)
            DetachSink();
        base.Dispose(disposing);
    }

    public void BeginInit() { }

    public void EndInit() { }

    /// <summary>What a stand-in control implements to take event sinks, as a connection point.</summary>
    public interface IConnectionPoint
    {
        void Advise(object sink);
        void Unadvise(object sink);
    }

    public enum ActiveXInvokeKind
    {
        MethodInvoke,
        PropertyGet,
        PropertySet
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ClsidAttribute : Attribute
    {
        private readonly string val;

        public ClsidAttribute(string clsid)
        {
            val = clsid;
        }

        public string Value
        {
            get { return val; }
        }
    }

    public class ConnectionPointCookie
    {
        private IConnectionPoint source;
        private object sink;

        public ConnectionPointCookie(object source, object sink, Type eventInterface)
        {
            this.source = source as IConnectionPoint;
            if (this.source == null || !eventInterface.IsInstanceOfType(sink))
                throw new InvalidCastException("The control has no connection point for " + eventInterface.Name);
            this.sink = sink;
            this.source.Advise(sink);
        }

        public void Disconnect()
        {
            if (source != null)
                source.Unadvise(sink);
            source = null;
            sink = null;
        }
    }

    public class InvalidActiveXStateException : Exception
    {
        public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
            : base("The ActiveX control is not ready for " + name + " (" + kind + ").")
        {
        }
    }
}
