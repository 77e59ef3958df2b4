#!/usr/bin/env python3
"""Keeps src/Excluded.props and the README's list of files left out of the build up to date.

A file of the first commit that does not compile is left out of the build, and files that then
fail for want of it are left out in turn, until the whole solution builds. With --retry the list
is started afresh, so that files whose missing names have since been written come back in.
Errors in files that the first commit did not hold are never hidden: they are printed, and the
run stops with exit code 1.
"""
import os, re, subprocess, sys

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
PROPS = os.path.join(ROOT, "src", "Excluded.props")
README = os.path.join(ROOT, "README.md")
BEGIN, END = "<!-- excluded:begin -->", "<!-- excluded:end -->"
ERROR = re.compile(r"^(?P<path>/[^(]+)\(\d+,\d+\): error (?P<code>CS\d+): (?P<msg>.*) \[[^\]]+\]$")
NAME = [re.compile(r"type or namespace name '([^']+)' does not exist in the namespace '([^']+)'"),
        re.compile(r"(?:type or namespace name|The name) '([^']+)'"),
        re.compile(r"does not contain a definition for '([^']+)'")]


def first_commit_files():
    root = subprocess.run(["git", "rev-list", "--max-parents=0", "HEAD"], cwd=ROOT,
                          capture_output=True, text=True, check=True).stdout.split()[-1]
    out = subprocess.run(["git", "ls-tree", "-r", "--name-only", root], cwd=ROOT,
                         capture_output=True, text=True, check=True).stdout
    return set(out.split())


def read_props():
    if not os.path.exists(PROPS):
        return {}
    found = re.findall(r'<ExcludedCompile Include="\$\(MSBuildThisFileDirectory\)([^"]+)" Lacks="([^"]*)"',
                       open(PROPS).read())
    return {"src/" + p: l for p, l in found}


def write(excluded):
    def esc(s):
        return s.replace("&", "&amp;").replace('"', "&quot;").replace("<", "&lt;").replace(">", "&gt;")
    rows = "".join(f'    <ExcludedCompile Include="$(MSBuildThisFileDirectory){p[4:]}" Lacks="{esc(l)}" />\n'
                   for p, l in sorted(excluded.items()))
    with open(PROPS, "w") as f:
        f.write("<Project>\n  <!-- Written by tools/excluded.py: the files of src/ that do not compile yet,\n"
                "       each with the name it still lacks. -->\n  <ItemGroup>\n" + rows +
                "  </ItemGroup>\n</Project>\n")
    if os.path.exists(README):
        text = open(README).read()
        if BEGIN in text and END in text:
            lines = "".join(f"- `{p}`: {l}\n" for p, l in sorted(excluded.items()))
            head, rest = text.split(BEGIN, 1)
            text = head + BEGIN + "\n" + (lines or "None.\n") + END + rest.split(END, 1)[1]
            open(README, "w").write(text)


def lacks(msg):
    for pattern in NAME:
        m = pattern.search(msg)
        if m:
            return ".".join(reversed(m.groups())) if len(m.groups()) == 2 else m.group(1)
    return msg


def build():
    run = subprocess.run(["dotnet", "build", os.path.join(ROOT, "Program.slnx"), "-nologo",
                          "-clp:ErrorsOnly;NoSummary", "-p:WarningLevel=0"],
                         cwd=ROOT, capture_output=True, text=True)
    errors = {}
    for line in run.stdout.splitlines():
        m = ERROR.match(line.strip())
        if m:
            path = os.path.relpath(m.group("path"), ROOT)
            errors.setdefault(path, (m.group("code"), m.group("msg")))
    return run.returncode, errors


def main():
    first = first_commit_files()
    excluded = {} if "--retry" in sys.argv else read_props()
    while True:
        write(excluded)
        code, errors = build()
        if code == 0:
            print(f"builds; {len(excluded)} files left out")
            return 0
        own = {p: e for p, e in errors.items() if p not in first}
        if own or not errors:
            for p, (c, m) in sorted(own.items()):
                print(f"{p}: error {c}: {m}")
            if not errors:
                print("the build failed without a compiler error; run dotnet build to see why")
            return 1
        for p, (c, m) in errors.items():
            excluded[p] = lacks(m)
        print(f"left out {len(errors)} more, {len(excluded)} in all", flush=True)


if __name__ == "__main__":
    sys.exit(main())
