/*
 * Gathers Candidate objects into numbered buckets and then joins candidates that meet across each
 * pair of neighbouring buckets. AddToBucket is synchronized, so several threads may fill buckets
 * before RouteAll runs. RouteAll notes, per slot, which candidate touches the end of one bucket
 * and which touches the start of the next. It then links these pairs into groups that last across
 * every boundary, so chains can span many buckets. Boundary candidates left out of any group are
 * offered to TryAccept alone. Each group is merged into one Candidate and offered as well.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

internal class SegmentRouter {
  private int[] ends;
  private int[] starts;
  private ArrayList[] buckets;
  private int slotCount;

  internal SegmentRouter(int bucketCount, int slotCount, int[] starts, int[] ends) {
    this.slotCount = slotCount;
    this.starts = starts;
    this.ends = ends;
    this.buckets = new ArrayList[bucketCount];
    for (int i = 0; i < bucketCount; i++) {
      this.buckets[i] = new ArrayList();
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  internal void AddToBucket(int bucket, Candidate candidate) {
    this.buckets[bucket].Add(candidate);
  }

  internal void RouteAll(long key, PointList points) {
    int bucketCount = this.buckets.Length;
    Candidate[] heads = new Candidate[this.slotCount];
    Candidate[] tails = new Candidate[this.slotCount];
    ArrayList groups = new ArrayList();

    // Only adjacent pairs are visited, so with fewer than two buckets no groups form. The arrays
    // for bucket 0 are new, so clearing is skipped there.
    for (int bucket = 0; bucket < bucketCount - 1; bucket++) {
      if (bucket != 0) {
        Array.Clear(heads, 0, heads.Length);
        Array.Clear(tails, 0, tails.Length);
      }

      foreach (Candidate candidate in this.buckets[bucket]) {
        int length = candidate.i();
        if (length > 1) {
          continue;
        }
        int[] positions = candidate.d();
        for (int slot = 0; slot < positions.Length; slot++) {
          // Example: ends[bucket] is 10 and i() gives 0, so a position of 9 matches since 9 + 0 =
          // 10 - 1.
          if (positions[slot] + length == this.ends[bucket] - 1) {
            heads[slot] = candidate;
          }
        }
      }

      foreach (Candidate candidate in this.buckets[bucket + 1]) {
        int length = candidate.f();
        if (length > 1) {
          continue;
        }
        int[] positions = candidate.k();
        for (int slot = 0; slot < positions.Length; slot++) {
          // Example: starts[bucket + 1] is 11 and f() gives 1, so a position of 12 matches since
          // 12 - 1 = 11.
          if (positions[slot] - length == this.starts[bucket + 1]) {
            tails[slot] = candidate;
          }
        }
      }

      Candidate lastHead = null;
      Candidate lastTail = null;
      for (int slot = 0; slot < this.slotCount; slot++) {
        Candidate head = heads[slot];
        Candidate tail = tails[slot];
        if (head == null || tail == null || head.i() + tail.f() > 1) {
          continue;
        }
        // Only the pair from the previous linked slot is compared, so a repeat that is not
        // consecutive is linked again and then caught at 98.
        if (head == lastHead && tail == lastTail) {
          continue;
        }
        lastHead = head;
        lastTail = tail;

        ArrayList headGroup = null;
        ArrayList tailGroup = null;
        foreach (ArrayList group in groups) {
          if (group.Contains(head)) {
            headGroup = group;
          }
          if (group.Contains(tail)) {
            tailGroup = group;
          }
          if (headGroup != null && tailGroup != null) {
            break;
          }
        }

        if (headGroup == null && tailGroup == null) {
          ArrayList group = new ArrayList();
          group.Add(head);
          group.Add(tail);
          groups.Add(group);
        } else if (headGroup == tailGroup) {
          continue;
        } else if (headGroup == null) {
          tailGroup.Add(head);
        } else if (tailGroup == null) {
          headGroup.Add(tail);
        } else {
          // Both candidates already sit in different groups, so the tail's group is folded into
          // the head's group.
          headGroup.AddRange(tailGroup);
          groups.Remove(tailGroup);
        }
      }

      lastHead = null;
      lastTail = null;
      for (int slot = 0; slot < this.slotCount; slot++) {
        // Consecutive slots holding the same candidate are offered once.
        if (heads[slot] != null && heads[slot] != lastHead) {
          lastHead = heads[slot];
          bool grouped = false;
          foreach (ArrayList group in groups) {
            if (group.Contains(lastHead)) {
              grouped = true;
              break;
            }
          }
          if (!grouped) {
            lastHead.TryAccept(key, points);
          }
        }
        if (tails[slot] != null && tails[slot] != lastTail) {
          lastTail = tails[slot];
          bool grouped = false;
          foreach (ArrayList group in groups) {
            if (group.Contains(lastTail)) {
              grouped = true;
              break;
            }
          }
          if (!grouped) {
            lastTail.TryAccept(key, points);
          }
        }
      }
    }

    // The index and merged candidate are built only when a group exists. A rejected merge is
    // cleared and reused for the next group.
    RangeIndex index = null;
    Candidate merged = null;
    foreach (ArrayList group in groups) {
      if (index == null) {
        // The span runs from the first start to the last end. For example, 0 and 100 give 100.
        index = new RangeIndex(0, this.slotCount, this.ends[this.ends.Length - 1] - this.starts[0]);
      }
      if (merged == null) {
        merged = new Candidate(index);
      }
      foreach (Candidate member in group) {
        merged.a(member);
      }
      if (merged.TryAccept(key, points)) {
        merged = null;
      } else {
        merged.Clear();
      }
      index.Reset();
    }
  }
}
