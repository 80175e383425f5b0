// Stand-in for Ninject and Ninject.Web.Common, which no registry here serves: a small kernel
// with the members NinjectWebCommon calls. Bound interfaces resolve to their targets; unbound
// concrete classes (the controllers) are built through their widest constructor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Ninject.Syntax;

namespace Ninject
{
    public interface IKernel : IDisposable
    {
        BindingToSyntax<T> Bind<T>();
        object TryGet(Type service);
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();

        public BindingToSyntax<T> Bind<T>()
        {
            return new BindingToSyntax<T>(this, method => bindings[typeof(T)] = method);
        }

        public object TryGet(Type service)
        {
            Func<object> method;
            if (bindings.TryGetValue(service, out method)) return method();
            if (!service.IsClass || service.IsAbstract || service.ContainsGenericParameters) return null;
            var constructor = service.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null) return null;
            var arguments = constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray();
            return arguments.Contains(null) ? null : constructor.Invoke(arguments);
        }

        public void Dispose()
        {
            bindings.Clear();
        }
    }
}

namespace Ninject.Syntax
{
    public class BindingToSyntax<T>
    {
        private readonly IKernel kernel;
        private readonly Action<Func<object>> bind;

        public BindingToSyntax(IKernel kernel, Action<Func<object>> bind)
        {
            this.kernel = kernel;
            this.bind = bind;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            bind(() => kernel.TryGet(typeof(TImplementation)));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            bind(() => method(kernel));
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel { get { return kernel; } }

        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(kernel.TryGet, service => Enumerable.Empty<object>());
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    /// <summary>Hands each HttpApplication to the IHttpModule bound in the kernel.</summary>
    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            var module = new Bootstrapper().Kernel.TryGet(typeof(IHttpModule)) as IHttpModule;
            if (module != null) module.Init(application);
        }

        public void Dispose() { }
    }

    /// <summary>Nothing is bound per request here, so there is nothing to release at its end.</summary>
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication application) { }

        public void Dispose() { }
    }

    /// <summary>The application object has no injected members, so there is nothing to initialise.</summary>
    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication application) { }

        public void Dispose() { }
    }
}
