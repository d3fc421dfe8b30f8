#!/usr/bin/env bash
# Stand-in for Windows paths: Mono takes a '\' in a path as part of a file name, so after a build
# every data file in the output folder DIR is also linked under the names the programs build:
# single '\' separators, doubled '\\' ones, and a lower-case first folder (image\409\...).
set -e
cd "$1"
for top in Config resource Image reg; do
  [ -d "$top" ] || continue
  find "$top" -type f ! -name '*\\*' | while IFS= read -r rel; do
    one=${rel//\//\\}
    two=${rel//\//\\\\}
    low="$(echo "${top}" | tr 'A-Z' 'a-z')${one#$top}"
    for name in "$one" "$two" "$low"; do
      [ "$name" = "$rel" ] || ln -sfn "$rel" "$name"
    done
  done
done
