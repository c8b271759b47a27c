/*
 * Turns a flat sequence of preset-key records into keyboard updates, one per pair of keyboard
 * number and preset type. Convert groups the records, maps the group's preset type to a keyboard
 * type, and fills the keyboard's Items by passing each record of the group to ConvertKey.
 * ConvertKey switches twice on the same preset status: first to pick the key's action, then to
 * choose which source field becomes the key's Value. Convert is an iterator over a deferred
 * GroupBy, so no work is done and no exception is raised until the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiPresetKeyFileToDataUpdateKeyboardConverter : IFileConverter<IEnumerable<YapDigiPresetKeyFile>, IEnumerable<DataUpdateKeyboard>>
{
    public IEnumerable<DataUpdateKeyboard> Convert (IEnumerable<YapDigiPresetKeyFile> source)
    {
        // Grupujemy po keyboardNumber i presetType
        var groups = source.GroupBy(m => new { m.KeyboardNumber, m.PresetType });
        // Groups come out in the order their key first appears in the source, and records inside a
        // group keep their source order, so a keyboard's keys follow input order.
        foreach (var v in groups)
        {
            var item = new DataUpdateKeyboard
            {
                Number = v.Key.KeyboardNumber,
            };
            // Only the two layer types are supported; any other preset type throws with the type's
            // name when its group is reached, and keyboards already yielded before it stay with
            // the caller.
            switch (v.Key.PresetType)
            {
                case YapPresetTypes.InNormalLayer:
                    item.KeyboardType = DataUpdateKeyboardType.Normal;
                    break;

                case YapPresetTypes.InSwitchingLayer:
                    item.KeyboardType = DataUpdateKeyboardType.Switching;
                    break;

                default:
                    throw new NotImplementedException(v.Key.PresetType.ToString());
            }
            // Every record in the group becomes one key here, so an unknown preset status in any
            // record throws from ConvertKey while this keyboard is being built.
            item.Items.AddRange(v.Select(ConvertKey));
            yield return item;
        }
    }
    /// <summary>
    /// Builds one key from one record. Being protected internal, it can also be called from within
    /// this assembly or from a subclass, without grouping.
    /// </summary>
    protected internal DataUpdateKeyboardKey ConvertKey (YapDigiPresetKeyFile item)
    {
        var ret = new DataUpdateKeyboardKey();
        ret.Number = item.PresetNumber;
        // Each of the eight supported statuses maps to exactly one action, for example
        // BlankKeyInvisibleButAvailable gives BlankPlayable. Any other status throws without a
        // message.
        switch (item.PresetStatus)
        {
            case YapPresetStatusTypes.FunctionKeyHidden:
                ret.Action = DataUpdateKeyboardKeyAction.Ignore;
                break;

            case YapPresetStatusTypes.FunctionKeyVisible:
                ret.Action = DataUpdateKeyboardKeyAction.Visible;
                break;

            case YapPresetStatusTypes.FunctionKeyInvisibleButAvailable:
                ret.Action = DataUpdateKeyboardKeyAction.InvisiblePlayable;
                break;

            case YapPresetStatusTypes.MomentaryScanInhibited:
                ret.Action = DataUpdateKeyboardKeyAction.Inhibited;
                break;

            case YapPresetStatusTypes.BlankKeyHidden:
                ret.Action = DataUpdateKeyboardKeyAction.BlankHidden;
                break;

            case YapPresetStatusTypes.BlankKeyInvisibleButAvailable:
                ret.Action = DataUpdateKeyboardKeyAction.BlankPlayable;
                break;

            case YapPresetStatusTypes.BlankKeyVisible:
                ret.Action = DataUpdateKeyboardKeyAction.BlankVisible;
                break;

            case YapPresetStatusTypes.MomentaryScanInhibitedAlt:
                ret.Action = DataUpdateKeyboardKeyAction.InhibitedAlt;
                break;

            default:
                throw new NotImplementedException();
        }

        // This switch lists the same statuses as the first one. All of them except
        // FunctionKeyVisible take Value from the text of PresetKeySwitch; a visible function key
        // takes the text of PresetKeyFunction instead.
        switch (item.PresetStatus)
        {
            case YapPresetStatusTypes.FunctionKeyHidden:
            case YapPresetStatusTypes.BlankKeyHidden:
            case YapPresetStatusTypes.BlankKeyVisible:
            case YapPresetStatusTypes.MomentaryScanInhibited:
            case YapPresetStatusTypes.BlankKeyInvisibleButAvailable:
            case YapPresetStatusTypes.FunctionKeyInvisibleButAvailable:
            case YapPresetStatusTypes.MomentaryScanInhibitedAlt:
                ret.Value = item.PresetKeySwitch.ToString();
                break;

            case YapPresetStatusTypes.FunctionKeyVisible:
                ret.Value = item.PresetKeyFunction.ToString();
                // The test compares text, so CustomFunctionCode is copied only when
                // PresetKeyFunction's string form is exactly "CustomFunction"; for any other
                // function the code stays at its default.
                if (ret.Value == "CustomFunction")
                {
                    ret.CustomFunctionCode = item.CustomFunctionCode;
                }
                break;

            default:
                throw new NotImplementedException();
        }
        // Zero counts as no image, so the key keeps its default ImageNumber rather than receiving
        // 0.
        if (item.ImageNumber != 0)
        {
            ret.ImageNumber = item.ImageNumber;
        }

        // A null or empty PresetName leaves Text unset instead of writing an empty string.
        if (!string.IsNullOrEmpty(item.PresetName))
        {
            ret.Text = item.PresetName;
        }

        return ret;
    }
}
