#!/usr/bin/env python3
# Stands in for Xamarin.Android's resource build step (aapt2 and the Resource.designer.cs
# generator): it reads an app's Resources folder (layout/, values/, drawable/, anim/, raw/ ...),
# numbers every resource in Android's 0x7fTTNNNN scheme (values/public.xml pins ids, as aapt2
# does) and writes Resource.designer.cs: the Resource class with its nested constant classes,
# and a module initializer that fills the host stand-in's resource table (AndroidHost) and, when
# the app has an assets folder, points AndroidHost.AssetsDirectory at it (its copy in the output
# folder, else the source folder) unless the host has set it.
# Usage: generate_resources.py RESOURCES_DIR OUTPUT_FILE NAMESPACE [ASSETS_DIR]
import os
import re
import sys
import xml.etree.ElementTree as ET

# Resource types and their nested class names; a type's byte (TT) is its position + 1, as in the
# app's own build (the ids the code names show color 05, drawable 07, id 09, layout 0c, style 10).
TYPES = [('anim', 'Animation'), ('animator', 'Animator'), ('attr', 'Attribute'), ('bool', 'Boolean'),
         ('color', 'Color'), ('dimen', 'Dimension'), ('drawable', 'Drawable'), ('font', 'Font'),
         ('id', 'Id'), ('integer', 'Integer'), ('interpolator', 'Interpolator'), ('layout', 'Layout'),
         ('mipmap', 'Mipmap'), ('raw', 'Raw'), ('string', 'String'), ('style', 'Style'), ('xml', 'Xml'),
         ('array', 'Array'), ('menu', 'Menu')]
TYPE_BYTE = {t: i + 1 for i, (t, _) in enumerate(TYPES)}
FILE_TYPES = {'anim', 'animator', 'drawable', 'font', 'interpolator', 'layout', 'mipmap', 'raw', 'xml', 'menu', 'color'}
ANDROID_COLORS = {'white': 0xFFFFFFFF, 'black': 0xFF000000, 'transparent': 0}

res = {t: {} for t, _ in TYPES}   # type -> name -> (kind, value)
styleables = {}                   # name -> [attr names]
pins = {}                         # (type, name) -> id


def parse_color(text):
    text = text.strip()
    if text.startswith('@'):
        return ('ref', text)
    digits = text.lstrip('#')
    if len(digits) in (3, 4):
        digits = ''.join(c * 2 for c in digits)
    value = int(digits, 16)
    return ('color', value | 0xFF000000 if len(digits) == 6 else value)


def string_text(element):
    text = ''.join(element.itertext())
    if len(text) >= 2 and text.startswith('"') and text.endswith('"'):
        text = text[1:-1]
    else:
        text = re.sub(r'\s+', ' ', text).strip()
    return re.sub(r'\\(.)', lambda m: {'n': '\n', 't': '\t'}.get(m.group(1), m.group(1)), text)


def read_values(path):
    for e in ET.parse(path).getroot():
        tag, name = e.tag, e.get('name')
        if tag == 'item':
            tag = e.get('type')
        if tag == 'public':
            pins[(e.get('type'), name)] = int(e.get('id'), 16)
            res[e.get('type')].setdefault(name, ('name', name))
        elif tag == 'color':
            res['color'][name] = parse_color(e.text or '#000')
        elif tag == 'string':
            res['string'][name] = ('string', string_text(e))
        elif tag == 'string-array':
            res['array'][name] = ('strings', [string_text(i) for i in e])
        elif tag == 'dimen':
            res['dimen'][name] = ('float', float(re.match(r'-?[\d.]+', e.text.strip()).group()))
        elif tag == 'integer':
            res['integer'][name] = ('int', int(e.text.strip()))
        elif tag == 'bool':
            res['bool'][name] = ('bool', e.text.strip() == 'true')
        elif tag in ('style', 'id', 'attr', 'drawable'):
            res[tag][name] = ('name', name)
        elif tag == 'declare-styleable':
            styleables[name] = [a.get('name') for a in e.findall('attr')]
            for attr in styleables[name]:
                res['attr'][attr] = ('name', attr)


def read_ids(path):
    for e in ET.parse(path).iter():
        for value in e.attrib.values():
            if value.startswith('@+id/'):
                res['id'].setdefault(value[5:], ('name', value[5:]))


def scan(root):
    for folder in sorted(os.listdir(root)):
        full = os.path.join(root, folder)
        kind = folder.split('-')[0]
        if not os.path.isdir(full):
            continue
        for file in sorted(os.listdir(full)):
            path = os.path.abspath(os.path.join(full, file))
            if folder == 'values':
                read_values(path)
            elif kind in FILE_TYPES:
                name = file.split('.')[0]
                if folder in ('layout', 'raw', 'menu', 'xml'):
                    res[kind][name] = ('file', (folder + '/' + file, path))
                else:
                    res[kind].setdefault(name, ('name', name))
                if file.endswith('.xml'):
                    read_ids(path)


def number():
    ids = {}
    for t, _ in TYPES:
        taken = {pins[(t, n)] for n in res[t] if (t, n) in pins}
        for (pt, pn), pid in pins.items():
            if pt == t and pid >> 16 != 0x7f00 | TYPE_BYTE[t]:
                sys.exit('public.xml: %s/%s has id 0x%08x, but %s ids are 0x7f%02xNNNN' % (t, pn, pid, t, TYPE_BYTE[t]))
        entry = 0
        for name in sorted(res[t]):
            if (t, name) in pins:
                ids[(t, name)] = pins[(t, name)]
                continue
            while (0x7f000000 | TYPE_BYTE[t] << 16 | entry) in taken:
                entry += 1
            ids[(t, name)] = 0x7f000000 | TYPE_BYTE[t] << 16 | entry
            entry += 1
    return ids


def cs_string(text):
    return '"' + text.replace('\\', '\\\\').replace('"', '\\"').replace('\n', '\\n').replace('\t', '\\t') + '"'


def cs_value(t, kind, value):
    if kind == 'ref':
        ref_type, ref_name = value.lstrip('@').split('/')
        if ref_type == 'android:color':
            return cs_value(t, 'color', ANDROID_COLORS[ref_name])
        return cs_value(t, *res[ref_type][ref_name])
    if kind == 'color':
        return 'unchecked((int)0x%08X)' % value
    if kind == 'string':
        return cs_string(value)
    if kind == 'strings':
        return 'new[] { ' + ', '.join(cs_string(v) for v in value) + ' }'
    if kind == 'float':
        return repr(value) + 'f'
    if kind == 'int':
        return str(value)
    if kind == 'bool':
        return 'true' if value else 'false'
    if kind == 'file':
        return 'FilePath(%s, %s)' % (cs_string('Resources/' + value[0]), cs_string(value[1]))
    return cs_string(value)


def write(out, namespace, ids, assets=None):
    lines = ['// <auto-generated>',
             '// Written by stubs/Mono.Android/build/generate_resources.py (the stand-in for',
             '// Xamarin.Android\'s resource build step) from the app\'s Resources folder.',
             '// </auto-generated>',
             '#pragma warning disable CA2255',
             'namespace ' + namespace,
             '{',
             '    public partial class Resource',
             '    {']
    for t, cls in TYPES:
        if not res[t]:
            continue
        lines.append('        public partial class %s' % cls)
        lines.append('        {')
        for name in sorted(res[t]):
            lines.append('            public const int %s = 0x%08X;' % (re.sub(r'\W', '_', name), ids[(t, name)]))
        lines.append('        }')
    lines.append('        public partial class Styleable')
    lines.append('        {')
    for name in sorted(styleables):
        attrs = sorted(styleables[name], key=lambda a: ids[('attr', a)])
        lines.append('            public static int[] %s = new int[] { %s };' % (name, ', '.join('0x%08X' % ids[('attr', a)] for a in attrs)))
        for index, attr in enumerate(attrs):
            lines.append('            public const int %s_%s = %d;' % (name, attr, index))
    lines.append('        }')
    lines.append('')
    lines.append('        private static string FilePath(string copy, string source)')
    lines.append('        {')
    lines.append('            var folder = System.IO.Path.GetDirectoryName(typeof(Resource).Assembly.Location) ?? "";')
    lines.append('            var path = System.IO.Path.Combine(folder, copy);')
    lines.append('            return System.IO.File.Exists(path) ? path : source;')
    lines.append('        }')
    lines.append('')
    lines.append('        [System.Runtime.CompilerServices.ModuleInitializer]')
    lines.append('        internal static void DefineResources()')
    lines.append('        {')
    if assets:
        lines.append('            if (Android.Runtime.AndroidHost.AssetsDirectory == null)')
        lines.append('            {')
        lines.append('                var assets = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Resource).Assembly.Location) ?? "", "Assets");')
        lines.append('                Android.Runtime.AndroidHost.AssetsDirectory = System.IO.Directory.Exists(assets) ? assets : %s;' % cs_string(assets))
        lines.append('            }')
    for t, _ in TYPES:
        for name in sorted(res[t]):
            lines.append('            Android.Runtime.AndroidHost.DefineResource(0x%08X, "%s", "%s", %s);'
                         % (ids[(t, name)], t, name, cs_value(t, *res[t][name])))
    lines += ['        }', '    }', '}', '']
    os.makedirs(os.path.dirname(os.path.abspath(out)), exist_ok=True)
    with open(out, 'w', encoding='utf-8') as f:
        f.write('\n'.join(lines))


if __name__ == '__main__':
    resources, output, namespace = sys.argv[1:4]
    assets = os.path.abspath(sys.argv[4]) if len(sys.argv) > 4 and os.path.isdir(sys.argv[4]) else None
    scan(resources)
    write(output, namespace, number(), assets)
