// Stand-in for Ninject (not served): a small container written from the plugin's calls.
// Bind<T>().ToMethod(...) or .To<TImpl>(), optionally .InSingletonScope(); unscoped bindings are
// transient. To<TImpl>() uses the public constructor with the most parameters, each resolved here.
// Disposing the kernel disposes the singletons it created.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ninject
{
    public interface IContext
    {
        IKernel Kernel { get; }
    }

    public interface IKernel : IDisposable
    {
        BindingBuilder<T> Bind<T>();
        T Get<T>();
        object Get(Type service);
    }

    public class StandardKernel : IKernel, IContext
    {
        private readonly Dictionary<Type, IBinding> bindings = new Dictionary<Type, IBinding>();

        public StandardKernel(params Modules.NinjectModule[] modules)
        {
            foreach (var module in modules)
            {
                module.Kernel = this;
                module.Load();
            }
        }

        public IKernel Kernel => this;

        public BindingBuilder<T> Bind<T>()
        {
            var binding = new BindingBuilder<T>();
            // A second Bind of the same type replaces the first in this stub, whereas Ninject
            // keeps both bindings and Get then fails as ambiguous.
            bindings[typeof(T)] = binding;
            return binding;
        }

        public T Get<T>() => (T)Get(typeof(T));

        public object Get(Type service)
        {
            // An unbound type throws InvalidOperationException in this stub, whereas Ninject
            // self-binds a concrete class and otherwise throws ActivationException.
            if (!bindings.TryGetValue(service, out var binding))
                throw new InvalidOperationException("No binding for " + service);
            return binding.Resolve(this);
        }

        public void Dispose()
        {
            foreach (var binding in bindings.Values)
                binding.Dispose();
        }
    }

    public interface IBinding : IDisposable
    {
        object Resolve(IContext context);
    }

    public class BindingBuilder<T> : IBinding
    {
        private readonly object sync = new object();
        private Func<IContext, object> factory;
        private bool singleton;
        private object instance;

        public BindingBuilder<T> ToMethod(Func<IContext, T> method)
        {
            factory = context => method(context);
            return this;
        }

        public BindingBuilder<T> To<TImpl>() where TImpl : T
        {
            var constructor = typeof(TImpl).GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            factory = context => constructor.Invoke(constructor.GetParameters().Select(p => context.Kernel.Get(p.ParameterType)).ToArray());
            return this;
        }

        public void InSingletonScope()
        {
            singleton = true;
        }

        public object Resolve(IContext context)
        {
            if (!singleton)
                return factory(context);
            lock (sync)
                return instance ?? (instance = factory(context));
        }

        public void Dispose()
        {
            lock (sync)
                (instance as IDisposable)?.Dispose();
        }
    }
}

namespace Ninject.Modules
{
    public abstract class NinjectModule : IDisposable
    {
        public IKernel Kernel { get; set; }
        public bool IsDisposed { get; private set; }

        public abstract void Load();

        public BindingBuilder<T> Bind<T>() => Kernel.Bind<T>();

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
