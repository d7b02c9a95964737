/*
 * Tests the wide strings through the module's functions. Assign takes a position and a count,
 * erase moves the tail down, compare orders by characters and then by length, and a long string
 * moves off its inline buffer and back. Each string is constructed before use and destroyed at the
 * end.
 */
using System;
using Xunit;

// The wide-string rules that the presence note rests on.
public unsafe class WideStringTests {
	private static void Set(std.br* s, string text) {
		fixed (char* p = text) {
			Module1.AssignWide(s, (ushort*)p);
		}
	}

	[Fact]
	public void AssignClampsTheCountAndTrimsItselfInPlace() {
		std.br source, target;
		Module1.ConstructWideString(&source);
		Module1.ConstructWideString(&target);
		Set(&source, "abcdefghij");
		// The count is clamped to what is left after the offset: 10 - 4 = 6, which gives "efghij".
		// Assigning a string to itself keeps 5 chars from position 2, so "abcdefghij" becomes
		// "cdefg".
		Module1.AssignWide(&target, &source, 4u, 100u);
		Assert.Equal("efghij", Module1.ToManagedString(&target));
		Module1.AssignWide(&source, &source, 2u, 5u);
		Assert.Equal("cdefg", Module1.ToManagedString(&source));
		Module1.DestroyWideString(&source);
		Module1.DestroyWideString(&target);
	}

	[Fact]
	public void EraseSlidesTheTailDown() {
		std.br s;
		Module1.ConstructWideString(&s);
		Set(&s, "abcdefghij");
		// Erasing 3 chars at position 2 drops "cde", and the size goes from 10 to 7.
		Module1.EraseWide(&s, 2u, 3u);
		Assert.Equal("abfghij", Module1.ToManagedString(&s));
		Assert.Equal(7u, Module1.WideSize(&s));
		Module1.DestroyWideString(&s);
	}

	[Fact]
	public void CompareOrdersByContentThenLength() {
		std.br ab, abc, abd;
		Module1.ConstructWideString(&ab);
		Module1.ConstructWideString(&abc);
		Module1.ConstructWideString(&abd);
		Set(&ab, "ab");
		Set(&abc, "abc");
		Set(&abd, "abd");
		// "ab" is a prefix of "abc", so the shorter one sorts first (-1). "abc" and "abd" differ
		// at their last char, c < d.
		Assert.Equal(-1, Module1.CompareWide(&ab, &abc));
		Assert.Equal(-1, Module1.CompareWide(&abc, &abd));
		Assert.Equal(1, Module1.CompareWide(&abd, &abc));
		Assert.True(Module1.WideEquals(&abc, &abc));
		Module1.DestroyWideString(&ab);
		Module1.DestroyWideString(&abc);
		Module1.DestroyWideString(&abd);
	}

	[Fact]
	public void LongNoteMovesToTheHeapAndTrimBringsItBack() {
		std.br s;
		Module1.ConstructWideString(&s);
		Set(&s, "a note past seven chars");
		// The capacity is the uint at offset 20. With 7 the text sits inside the object, with room
		// for 7 chars and a terminator. The 23-char note needs more, so it moves to a separate
		// block.
		Assert.True(8u <= *(uint*)((nint)(&s) + 20));
		Assert.NotEqual((nint)(&s), (nint)Module1.WideCStr(&s));
		Assert.Equal("a note past seven chars", Module1.ToManagedString(&s));
		// Trimming to 6 chars with the shrink flag set lets the text fit inline again. The
		// capacity goes back to 7 and the data pointer to the object itself.
		Module1.GrowWide(&s, 6u, true);
		Assert.Equal(7u, *(uint*)((nint)(&s) + 20));
		Assert.Equal((nint)(&s), (nint)Module1.WideCStr(&s));
		Assert.Equal("a note", Module1.ToManagedString(&s));
		Module1.DestroyWideString(&s);
	}

	[Fact]
	public void OffsetPastTheSizeThrowsOutOfRange() {
		std.br source, target;
		Module1.ConstructWideString(&source);
		Module1.ConstructWideString(&target);
		Set(&source, "abc");
		string message = null;
		try {
			// Offset 4 is past the size 3, so the call throws through ThrowOutOfRange before the
			// count is used.
			Module1.AssignWide(&target, &source, 4u, 1u);
		} catch (ArgumentOutOfRangeException e) {
			message = e.Message;
		}
		Assert.Equal("invalid string position", message);
		Module1.DestroyWideString(&source);
		Module1.DestroyWideString(&target);
	}
}
