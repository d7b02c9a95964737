using System;
using boost.detail.function;

internal partial class Module1
{
	/// <summary>
	/// Copies f's function into this empty one. A trivial functor's buffer is copied as it is;
	/// otherwise f's manager clones the functor (operation 0, clone).
	/// </summary>
	internal unsafe static void AssignToOwnGd(boost.gd* self, boost.gd* f) {
		if (!Module1.FunctionIsEmpty((boost.function_base*)f)) {
			if (Module1.FunctionHasTrivialManager((boost.function_base*)f)) {
				Module1.memcpy((void*)((nint)self + 8), (void*)((nint)f + 8), (uint)sizeof(function_buffer));
			} else {
				(*(delegate*<function_buffer*, function_buffer*, int, void>*)Module1.GetManagerGd(f))((function_buffer*)((nint)f + 8), (function_buffer*)((nint)self + 8), 0);
			}
			*(nint*)self = *(nint*)f;
		}
	}

	internal unsafe static void AssignToOwnGe(boost.ge* self, boost.ge* f) {
		Module1.AssignToOwnGd((boost.gd*)self, (boost.gd*)f);
	}

	/// <summary>
	/// The manager destroys the functor in the buffer (operation 2, destroy).
	/// </summary>
	internal unsafe static void DestroyFunctorGn(gn* self, function_buffer* functor) {
		(*(delegate*<function_buffer*, function_buffer*, int, void>*)self)(functor, functor, 2);
	}

	internal unsafe static void DestroyFunctorGo(go* self, function_buffer* functor) {
		Module1.DestroyFunctorGn((gn*)self, functor);
	}

	/// <summary>
	/// Calls the function with the presence through the invoker, the vtable's second entry.
	/// </summary>
	internal unsafe static void InvokeFunctionGd(boost.gd* self, PresenceInfo* a0) {
		if (Module1.FunctionIsEmpty((boost.function_base*)self)) {
			throw new InvalidOperationException("call to empty boost::function");
		}
		(*(delegate*<function_buffer*, PresenceInfo*, void>*)((nint)Module1.GetManagerGd(self) + 8))((function_buffer*)((nint)self + 8), a0);
	}

	/// <summary>
	/// release() is the fifth entry of the container's vtable and tells whether it was the last
	/// reference; add_ref() is the fourth.
	/// </summary>
	internal unsafe static void ReleaseRefcountPtr(boost.exception_detail.gc* self) {
		void* px = *(void**)self;
		if (px != null && ((delegate*<void*, bool>)(*(void***)px)[4])(px)) {
			*(void**)self = null;
		}
	}

	internal unsafe static void AddRefRefcountPtr(boost.exception_detail.gc* self) {
		void* px = *(void**)self;
		if (px != null) {
			((delegate*<void*, void>)(*(void***)px)[3])(px);
		}
	}
}
