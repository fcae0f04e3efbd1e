using System;
using System.Collections.Generic;
using System.Reflection;
using InterfaceClass;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void NumberParserReadsFractionsExponentsAndSign()
        {
            Assert.Equal(0.75, "3/4".ToDouble());
            Assert.Equal(-150, "-1.5E2".ToDouble());
            Assert.Equal(25, "1/4E2".ToDouble());
            Assert.Equal(500, "2E3/4".ToDouble());
            Assert.Equal(0, "".ToDouble());
            Assert.Equal(0, "1..2".ToDouble());
        }

        [Fact]
        public void KeypadEntryTakesEachMarkOnlyWhereItFits()
        {
            NumericInputState state = new NumericInputState();
            string shown = "";
            foreach (char c in "1.2.5//2..5") shown = state.AppendChar(c);
            Assert.Equal("1.25/2.5", shown);
            double value;
            Assert.True(state.TryGetValue(out value));
            Assert.Equal(0.5, value);
            state.AppendChar('s');
            Assert.Equal("1.25/2", state.AppendChar('s'));
            state.AppendChar('.');
            Assert.Equal("1.25/2.", state.AppendChar('.'));
            NumericInputState exponent = new NumericInputState();
            foreach (char c in "2E3E.") shown = exponent.AppendChar(c);
            Assert.Equal("2E3", shown);
        }

        [Fact]
        public void InputHistoryKeepsTheLatestEntriesOnceAndCommitsAnEditedOneAsNew()
        {
            InputHistory history = new InputHistory(3);
            Action<string> commit = entry =>
            {
                history.ReplaceCurrent(entry);
                history.CommitEntry();
            };
            foreach (string entry in new[] { "a", "b", "c", "b" }) commit(entry);
            Assert.Equal("a$c$b", history.ToString());
            commit("d");
            Assert.Equal("c$b$d", history.ToString());
            Assert.Equal("d", history.MovePrevious());
            Assert.Equal("b", history.MovePrevious());
            Assert.Equal("c", history.MovePrevious());
            Assert.Equal("", history.MovePrevious());
            Assert.Equal("c", history.StepForward());
            Assert.Equal("b", history.StepForward());
            history.ReplaceCurrent("e");
            history.CommitEntry();
            Assert.Equal("b$d$e", history.ToString());

            history = new InputHistory(3);
            commit("a");
            commit("b");
            history.MovePrevious();
            commit(history.MovePrevious());
            Assert.Equal("b$a$", history.ToString());
        }

        [Fact]
        public void HashIsTheCompilersStringSwitchHash()
        {
            MethodInfo hash = typeof(MainManager).Assembly.GetType("HashUtility").GetMethod("Fnv1aHash", BindingFlags.Static | BindingFlags.NonPublic);
            Func<string, uint> fnv = s => (uint)hash.Invoke(null, new object[] { s });
            Assert.Equal(0u, fnv(null));
            Assert.Equal(2166136261u, fnv(""));
            Assert.Equal(0xBF9CF968u, fnv("foobar"));
            Assert.Equal(0x5132B5ADu, fnv("中文"));
        }

        [Fact]
        public void TablePadsEachColumnToItsWidestCell()
        {
            string pad = RichTextHelper.PadRight("", 1);
            string nl = Environment.NewLine;
            Assert.NotEmpty(pad);
            Assert.Equal("ab|c" + pad + pad + nl + "d" + pad + "|efg" + nl, new[,] { { "ab", "c" }, { "d", "efg" } }.FormatTable("|"));
        }

        [Fact]
        public void ColourHexGivesChannelsWithOptionalAlpha()
        {
            Assert.Equal(new Color(1f, 128 / 255f, 0f, 1f), "FF8000".ParseColorHex());
            Assert.Equal(new Color(0f, 1f, 0f, 128 / 255f), "00FF0080".ParseColorHex());
            Assert.Throws<Exception>(() => "GG0000".ParseColorHex());
        }

        [Fact]
        public void FirstCaretRaisesTheCharacterAfterIt()
        {
            Assert.Equal("cm" + "3".WrapInSuperscript() + "/m^2", RichTextHelper.ReplaceCaretSuperscript("cm^3/m^2"));
            Assert.Equal("m^", RichTextHelper.ReplaceCaretSuperscript("m^"));
            Assert.Equal("mm", RichTextHelper.ReplaceCaretSuperscript("mm"));
        }

        [Fact]
        public void PhoneCodeAndPasswordValidators()
        {
            Assert.True(CommonUtils.IsValidMobileNumber("13800138000"));
            Assert.False(CommonUtils.IsValidMobileNumber("23800138000"));
            Assert.False(CommonUtils.IsValidMobileNumber("1380013800"));
            Assert.False(CommonUtils.IsValidMobileNumber("1380013800a"));
            Assert.True(CommonUtils.IsFourDigitCode("0123"));
            Assert.False(CommonUtils.IsFourDigitCode("012"));
            Assert.False(CommonUtils.IsFourDigitCode("01a3"));
            Assert.True(CommonUtils.IsValidPasswordFormat("abcd1234"));
            Assert.False(CommonUtils.IsValidPasswordFormat("abcdefgh"));
            Assert.False(CommonUtils.IsValidPasswordFormat("12345678"));
            Assert.False(CommonUtils.IsValidPasswordFormat("abc1234"));
            Assert.False(CommonUtils.IsValidPasswordFormat("abcd1234abcd12345"));
        }

        // Application.version is "1.0.0" in the stand-in.
        [Fact]
        public void NewerVersionIsComparedPartByPart()
        {
            Assert.True(CommonUtils.IsUpdateRequired("1.0.1"));
            Assert.True(CommonUtils.IsUpdateRequired("1.1.0"));
            Assert.True(CommonUtils.IsUpdateRequired("2.0.0"));
            Assert.False(CommonUtils.IsUpdateRequired("1.0.0"));
            Assert.False(CommonUtils.IsUpdateRequired("0.9.9"));
        }

        [Fact]
        public void ToastShowsItsMessageThenGoesAfterAFrame()
        {
            Host.Reset();
            Toast toast = new Toast("m", true);
            Assert.True(toast.Root.activeInHierarchy);
            Assert.Equal("m", toast.Label.text);
            Assert.Equal(Color.red, toast.Label.color);
            Host.RunFrame();
            Assert.False(toast.Root.activeInHierarchy);
        }

        [Fact]
        public void ConfirmDialogRunsTheClickedButtonsCallbackAndCloses()
        {
            Host.Reset();
            List<int> ran = new List<int>();
            ConfirmDialog dialog = new ConfirmDialog(true);
            dialog.SetButton1Action(() => ran.Add(1));
            dialog.SetButton2Action(() => ran.Add(2));
            dialog.Show();
            dialog.button2.onClick.Invoke();
            Assert.Equal(new[] { 2 }, ran);
            Host.RunFrame();
            Assert.False(dialog.Root.activeInHierarchy);
        }
    }
}
