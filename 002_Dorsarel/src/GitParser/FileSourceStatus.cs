/*
 * Bit flags for a file's status, with one bit per index or work-tree change, so one value can hold
 * several. For example, UpdatedInIndex | UpdatedInWorkTree is 33. Test groups with a bitwise AND
 * against zero, since HasFlag on a group requires all of its bits.
 */
using System;

namespace Dorsarel.GitParser
{
    [Flags]
    public enum FileSourceStatus
    {
        Unknown = 0,
        UpdatedInIndex = 1,
        AddedToIndex = 2,
        DeletedFromIndex = 4,
        RenamedInIndex = 8,
        CopiedInIndex = 16,
        UpdatedInWorkTree = 32,
        DeletedInWorkTree = 64,
        RenamedInWorkTree = 128,
        CopiedInWorkTree = 256,
        Unmerged = 512,
        Untracked = 1024,
        Ignored = 2048,
        Added = AddedToIndex,
        Updated = UpdatedInIndex | UpdatedInWorkTree,
        Deleted = DeletedFromIndex | DeletedInWorkTree,
        Copied = CopiedInIndex | CopiedInWorkTree,
        Renamed = RenamedInIndex | RenamedInWorkTree,
        /// <summary>
        /// Staged is 1+2+4+8+16 = 31, and Unstaged is 32+64+128+256+512+1024 = 2016. Ignored (2048)
        /// belongs to neither group.
        /// </summary>
        Staged = UpdatedInIndex | AddedToIndex | DeletedFromIndex | RenamedInIndex | CopiedInIndex,
        Unstaged = UpdatedInWorkTree | DeletedInWorkTree | RenamedInWorkTree | CopiedInWorkTree | Unmerged | Untracked,
    }
}
